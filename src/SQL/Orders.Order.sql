SELECT o.[IDOrder], o.[IDOrderType], o.[Number], o.[Date], o.[IDAccount], o.[IDUser], o.[Remarks], o.[IDOrderStatus],
    o.[IDCostType], o.[IDTransport], o.[TransportNumber], o.[IDCurrency], o.[IDCurrencyRate], o.[IDSupplyAddress],
    o.[IDPaymentType], o.[IDWarehouse], o.[IDCompany],
    k.[Nazwa] AS [Account],
    s.[Name] AS [OrderStatus],
    t.[Nazwa] AS [TransportType],
    CAST(NULL AS nvarchar(255)) AS [CostType],
    p.[Name] AS [PaymentType],
    c.[ShortName] AS [Currency],
    sc.[ShortName] AS [RateSrcCurrency],
    dc.[ShortName] AS [RateDstCurrency],
    cr.[Rate] AS [CurrencyRate],
    cr.[Date] AS [CurrencyRateDate],
    o.*
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = o.[IDTransport]
LEFT JOIN [dbo].[PaymentTypes] p ON p.[IDPaymentType] = o.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = o.[IDCurrencyRate]
LEFT JOIN [dbo].[Currencies] sc ON sc.[IDCurrency] = cr.[IDSrcCurrency]
LEFT JOIN [dbo].[Currencies] dc ON dc.[IDCurrency] = cr.[IDDstCurrency]
WHERE o.[IDOrder] = @ID
