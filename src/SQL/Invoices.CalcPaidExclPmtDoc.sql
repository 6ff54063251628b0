SELECT CAST(ISNULL(SUM(ABS(p.[Amount])), 0) AS decimal(18,4))
FROM [dbo].[PaymentRelations] p
WHERE p.[IDInvoice] = @InvoiceID AND p.[IDCashDocument] <> ISNULL(@ExcludePaymentDocID, -1)
