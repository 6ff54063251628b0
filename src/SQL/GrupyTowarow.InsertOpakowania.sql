INSERT INTO [dbo].[GrupyTowarow] ([Nazwa], [IDMagazynu])
SELECT N'Opakowania', m.[IDMagazynu] FROM [dbo].[Magazyn] m
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[GrupyTowarow] g WHERE g.[IDMagazynu] = m.[IDMagazynu] AND g.[Nazwa] = N'Opakowania')
