-- What is left to pay on the invoice, in its currency (0 when paid up). Purchase invoices are paid with
-- KW/BW documents; the linked amounts are kept positive.
SELECT CAST(ABS([dbo].[InvoiceGrossValue](@InvoiceID, 0)) - ISNULL((SELECT SUM(ABS(p.[Amount])) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = @InvoiceID), 0) AS decimal(18,4))
