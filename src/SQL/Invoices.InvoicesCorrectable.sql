-- Sales invoices (VAT and advance, not corrections) of the current warehouse that a correction can be made for.
SELECT i.[IDInvoice], i.[Number] AS [Numer Dokumentu], i.[IssuedDate] AS [Data wystawienia], i.[InvoiceDate] AS [Data sprzedaży],
    i.[PaymentDate] AS [Data płatności], i.[PaidDate] AS [Data opłacenia],
    k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status], pt.[Name] AS [Rodzaj płatności],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota netto],
    CAST([dbo].[InvoiceVatValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota VAT],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota brutto],
    CAST(ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = i.[IDInvoice]), 0) AS decimal(18,2)) AS [Zapłacono],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 0) - ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = i.[IDInvoice]), 0) AS decimal(18,2)) AS [Pozostało do zapłaty],
    c.[ShortName] AS [Waluta],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Kwota netto w walucie bazowej],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Kwota brutto w walucie bazowej],
    cr.[Rate] AS [Kurs], cr.[Date] AS [Data kursu],
    vc.[ShortName] AS [Waluta VAT], CAST(NULL AS decimal(18,2)) AS [Kwota VAT w walucie VAT],
    t.[Nazwa] AS [Rodzaj transportu], i.[TransportNumber] AS [Numer transportu],
    i.[FiscalPrintNumber] AS [Nr wydruku na urządzeniu fiskalnym], i.[IDInvoice] AS [ID faktury],
    i.[KsefNumber] AS [Nr KSEF faktury], i.[KsefError] AS [Opis błędu KSEF], i.[KsefTimestamp] AS [Data wysłania do KSEF], i.[KsefStatus] AS [Status w KSEF],
    ku.[NazwaUzytkownika] AS [Do KSEF wysłał],
    i.[PefDocumentID] AS [Identyfikator w PEF], i.[PefStatus] AS [Status w PEF], CAST(CASE WHEN i.[PefDocumentID] IS NULL THEN 0 ELSE 1 END AS bit) AS [Platforma Elektronicznego Fakturowania],
    i.[PefDate] AS [Data wysłania/odebrania z PEF], pu.[NazwaUzytkownika] AS [Do PEF wysłał/odebrał],
    (SELECT TOP 1 si.[Number] FROM [dbo].[Invoices] si WHERE si.[IDCorrection] = i.[IDInvoice] AND si.[IDInvoice] <> i.[IDInvoice]) AS [Faktura źródłowa],
    (SELECT ci.[Number] FROM [dbo].[Invoices] ci WHERE ci.[IDInvoice] = i.[IDCorrection]) AS [Powiązana faktura],
    m.[Nazwa] AS [Magazyn], i.[Remarks] AS [Uwagi]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[InvoiceStatus] s ON s.[Name] = i.[InvoiceStatus]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[Currencies] vc ON vc.[IDCurrency] = i.[IDVatCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = i.[IDCurrencyRate]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = i.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] ku ON ku.[IDUzytkownika] = i.[KsefUserID]
LEFT JOIN [dbo].[Uzytkownik] pu ON pu.[IDUzytkownika] = i.[PefUserID]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = i.[IDWarehouse]
WHERE i.[IDInvoiceType] IN (17, 22, 23) AND i.[Number] IS NOT NULL
  AND i.[IDWarehouse] = @WarehouseID
