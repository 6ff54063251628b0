SELECT [IDVatRate], [Name] AS [Nazwa stawki], [Rate] AS [Stawka], [Description] AS [Opis],
    CAST(ISNULL([IsDefault], 0) AS bit) AS [Domyślna]
FROM [dbo].[VatRates]
