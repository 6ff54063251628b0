SELECT [IDTowaru], [Nazwa] FROM [dbo].[Towar]
WHERE [IDMagazynu] = @IDMagazynu AND ISNULL([Archiwalny], 0) = 0
  AND [IDGrupyTowarow] IN (SELECT [IDGrupyTowarow] FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = N'Opakowania')
ORDER BY [Nazwa]
