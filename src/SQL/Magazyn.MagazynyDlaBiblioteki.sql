SELECT m.[IDMagazynu], m.[Nazwa] AS [NazwaMagazynu], [dbo].[LibAmountOnStock](b.[IDBiblioteki]) AS [Stan]
FROM [dbo].[Biblioteka] b JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = b.[IDMagazynu]
WHERE b.[IDBiblioteki] = @LibID
