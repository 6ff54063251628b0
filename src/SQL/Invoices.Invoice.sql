SELECT i.[IDInvoice], i.[IDInvoiceType], i.[Number], i.[IDCostType], i.[IDTransport], i.[IDUser], i.[InvoiceDate], i.[IssuedDate], i.[PaymentDate],
    i.[IDAccount], i.[Remarks], i.[InvoiceStatus], i.[IDPaymentType], i.[Algorithm], i.[Advance], i.[AdvanceID],
    i.[FiscalPrintDate], i.[FiscalPrinterID], i.[FiscalPrintNumber], i.[FiscalECUniqueNumber],
    i.[IDCurrency], i.[IDCurrencyRate], i.[IDVatCurrency], i.[IDVatCurrencyRate], i.[IDCorrection],
    i.[GrossValue], i.[NetValue], i.[VatValue], i.[IDWarehouse], i.[IDCompany], i.[IDTemplate], i.[Created],
    CAST(ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = i.[IDInvoice]), 0) AS decimal(18,4)) AS [Paid],
    i.[PefDate], i.[PefDocumentID], i.[PefReceived], i.[PefStatus], i.[PefUserID],
    i.[BlockValueCalc], i.[IDSupplyAddress],
    i.[KsefSessionReferenceNumber], i.[KsefElementReferenceNumber], i.[KsefNumber], i.[KsefStatus], i.[KsefTimestamp], i.[KsefUserID], i.[KsefError], i.[IDUPO]
FROM [dbo].[Invoices] i
WHERE i.[IDInvoice] = @ID
