INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [IDUser], [IDWarehouse], [Algorithm], [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [IDCurrency])
VALUES (@IDInvoiceType, @IDUser, @IDWarehouse, @Algorithm, GETDATE(), GETDATE(), GETDATE(), GETDATE(),
    (SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N'DefaultCurrency'));
SELECT CAST(SCOPE_IDENTITY() AS int)
