SELECT [IDTowaru], [Nazwa] FROM [dbo].[Towar]
WHERE [IDMagazynu] = @IDMagazynu AND ISNULL([Archiwalny], 0) = 0
ORDER BY [Nazwa]
