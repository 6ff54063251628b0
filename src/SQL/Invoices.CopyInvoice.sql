-- New invoice of the same type with the source's header and lines; returns its ID.
DECLARE @NewID int;
INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
    [IDCurrency], [IDCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [IDTemplate], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created])
SELECT [IDInvoiceType], @Number, @WarehouseID, @UserID, [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
    [IDCurrency], [IDCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [IDTemplate], [Remarks], GETDATE(), GETDATE(),
    DATEADD(day, DATEDIFF(day, [InvoiceDate], [PaymentDate]), GETDATE()), GETDATE()
FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
SET @NewID = CAST(SCOPE_IDENTITY() AS int);
INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], [IDUser], [Discount], [IDDiscount], [Created], [Modified])
SELECT @NewID, [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], @UserID, [Discount], [IDDiscount], GETDATE(), GETDATE()
FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @SrcInvoiceID ORDER BY [IDInvoiceLine];
SELECT @NewID
