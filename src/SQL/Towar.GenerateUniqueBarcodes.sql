UPDATE [dbo].[Towar] SET [@_TowarTempString] = [KodKreskowy];
UPDATE t SET [KodKreskowy] = RIGHT(REPLICATE('0', 12) + CAST(t.[IDTowaru] AS nvarchar(20)), 12)
FROM [dbo].[Towar] t
WHERE t.[KodKreskowy] IS NULL OR t.[KodKreskowy] = ''
   OR EXISTS (SELECT 1 FROM [dbo].[Towar] t2 WHERE t2.[KodKreskowy] = t.[KodKreskowy] AND t2.[IDMagazynu] = t.[IDMagazynu] AND t2.[IDTowaru] < t.[IDTowaru]);
