SELECT
	u.[Number] AS [Numer faktury],
	u.[IssuedDate] AS [Data wystawienia],
	u.[PaymentDate] AS [Termin płatności],
	CAST([dbo].[InvoiceGrossValue](u.[IDInvoice], 0) AS decimal(18,2))
		- ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = u.[IDInvoice]), 0) AS [Do zapłaty]
FROM [dbo].[Invoices] u
WHERE u.[IDAccount] = (SELECT i.[IDAccount] FROM [dbo].[Invoices] i WHERE i.[IDInvoice] = @ID)
	AND u.[IDInvoice] <> @ID AND ISNULL(u.[Paid], 0) = 0
ORDER BY u.[IssuedDate]
