SELECT [IDFiscalPrinter], [Name] AS [Nazwa drukarki], [Com] AS [Port COM], [host] AS [Host], [port] AS [Port TCP],
    CAST(ISNULL([IsDefault], 0) AS bit) AS [Domyślna], CAST(ISNULL([IsPointOfSale], 0) AS bit) AS [Punkt sprzedaży], [PointOfSaleName] AS [Nazwa punktu sprzedaży]
FROM [dbo].[FiscalPrinters] WHERE [ComputerName] = @ComputerName
