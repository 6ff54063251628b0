-- Library ID for its code, preferring the library of the import warehouse; NULL when unknown.
SELECT TOP 1 [IDBiblioteki] FROM [dbo].[Biblioteka]
WHERE [Code] = @Value
ORDER BY CASE WHEN [IDMagazynu] = @IDMagazynu THEN 0 ELSE 1 END, [IDBiblioteki]
