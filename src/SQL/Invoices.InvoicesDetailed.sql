-- Invoice list of one type.
-- The dedicated columns follow under their own names, which the list edits: the table keeps its name as alias.
SELECT Invoices.[IDInvoice], Invoices.[Number] AS [Numer Dokumentu], Invoices.[IssuedDate] AS [Data wystawienia], Invoices.[InvoiceDate] AS [Data sprzedaży],
    Invoices.[PaymentDate] AS [Data płatności], Invoices.[PaidDate] AS [Data opłacenia],
    k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status], pt.[Name] AS [Rodzaj płatności],
    CAST([dbo].[InvoiceValue](Invoices.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota netto],
    CAST([dbo].[InvoiceVatValue](Invoices.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota VAT],
    CAST([dbo].[InvoiceGrossValue](Invoices.[IDInvoice], 0) AS decimal(18,2)) AS [Kwota brutto],
    CAST(ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = Invoices.[IDInvoice]), 0) AS decimal(18,2)) AS [Zapłacono],
    CAST([dbo].[InvoiceGrossValue](Invoices.[IDInvoice], 0) - ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = Invoices.[IDInvoice]), 0) AS decimal(18,2)) AS [Pozostało do zapłaty],
    c.[ShortName] AS [Waluta],
    CAST([dbo].[InvoiceValue](Invoices.[IDInvoice], 1) AS decimal(18,2)) AS [Kwota netto w walucie bazowej],
    CAST([dbo].[InvoiceGrossValue](Invoices.[IDInvoice], 1) AS decimal(18,2)) AS [Kwota brutto w walucie bazowej],
    cr.[Rate] AS [Kurs], cr.[Date] AS [Data kursu],
    vc.[ShortName] AS [Waluta VAT], CAST(NULL AS decimal(18,2)) AS [Kwota VAT w walucie VAT],
    t.[Nazwa] AS [Rodzaj transportu], Invoices.[TransportNumber] AS [Numer transportu],
    Invoices.[FiscalPrintNumber] AS [Nr wydruku na urządzeniu fiskalnym], Invoices.[IDInvoice] AS [ID faktury],
    Invoices.[KsefNumber] AS [Nr KSEF faktury], Invoices.[KsefError] AS [Opis błędu KSEF], Invoices.[KsefTimestamp] AS [Data wysłania do KSEF], Invoices.[KsefStatus] AS [Status w KSEF],
    ku.[NazwaUzytkownika] AS [Do KSEF wysłał],
    Invoices.[PefDocumentID] AS [Identyfikator w PEF], Invoices.[PefStatus] AS [Status w PEF], CAST(CASE WHEN Invoices.[PefDocumentID] IS NULL THEN 0 ELSE 1 END AS bit) AS [Platforma Elektronicznego Fakturowania],
    Invoices.[PefDate] AS [Data wysłania/odebrania z PEF], pu.[NazwaUzytkownika] AS [Do PEF wysłał/odebrał],
    (SELECT TOP 1 si.[Number] FROM [dbo].[Invoices] si WHERE si.[IDCorrection] = Invoices.[IDInvoice] AND si.[IDInvoice] <> Invoices.[IDInvoice]) AS [Faktura źródłowa],
    (SELECT ci.[Number] FROM [dbo].[Invoices] ci WHERE ci.[IDInvoice] = Invoices.[IDCorrection]) AS [Powiązana faktura],
    m.[Nazwa] AS [Magazyn], Invoices.[Remarks] AS [Uwagi] @DEDICATED_Invoices_ALL 
FROM [dbo].[Invoices] Invoices
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = Invoices.[IDAccount]
LEFT JOIN [dbo].[InvoiceStatus] s ON s.[Name] = Invoices.[InvoiceStatus]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = Invoices.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = Invoices.[IDCurrency]
LEFT JOIN [dbo].[Currencies] vc ON vc.[IDCurrency] = Invoices.[IDVatCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = Invoices.[IDCurrencyRate]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = Invoices.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] ku ON ku.[IDUzytkownika] = Invoices.[KsefUserID]
LEFT JOIN [dbo].[Uzytkownik] pu ON pu.[IDUzytkownika] = Invoices.[PefUserID]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = Invoices.[IDWarehouse]
WHERE Invoices.[IDInvoiceType] = @InvoiceType
  AND (@AllWarehouses = 1 OR Invoices.[IDWarehouse] = @WarehouseID)
  AND (@ShowUserDocsOnly = 0 OR Invoices.[IDUser] = @_UserID)
