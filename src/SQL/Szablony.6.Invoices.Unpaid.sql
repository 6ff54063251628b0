SELECT
	u.[Number] AS [Numer faktury],
	u.[IssuedDate] AS [Data wystawienia],
	u.[PaymentDate] AS [Termin płatności],
	ISNULL((SELECT SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = u.[IDInvoice]), 0)
		- ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = u.[IDInvoice]), 0) AS [Do zapłaty]
FROM [dbo].[Invoices] u
WHERE u.[IDAccount] = (SELECT i.[IDAccount] FROM [dbo].[Invoices] i WHERE i.[IDInvoice] = @ID)
	AND u.[IDInvoice] <> @ID AND ISNULL(u.[Paid], 0) = 0
ORDER BY u.[IssuedDate]
