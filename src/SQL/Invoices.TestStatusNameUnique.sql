-- 0 when another invoice status already has this name.
SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[InvoiceStatus] WHERE [Name] = @Name AND [IDInvoiceStatus] <> @ID) THEN 0 ELSE 1 END
