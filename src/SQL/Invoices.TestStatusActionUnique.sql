-- Name of another invoice status that already has one of the @Action bits ('' when none).
SELECT ISNULL((SELECT TOP 1 [Name] FROM [dbo].[InvoiceStatus]
    WHERE [IDInvoiceStatus] <> @ID AND (ISNULL([SetUpAction], 0) & @Action) <> 0 ORDER BY [IDInvoiceStatus]), N'')
