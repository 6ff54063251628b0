SELECT
	z.[Number] AS [Numer faktury zaliczkowej],
	z.[IssuedDate] AS [Data wystawienia],
	@SignISNULL(z.[Advance], 0) AS [Kwota zaliczki]
FROM [dbo].[Invoices] z
WHERE z.[AdvanceID] = (SELECT i.[AdvanceID] FROM [dbo].[Invoices] i WHERE i.[IDInvoice] = @ID)
	AND z.[IDInvoice] <> @ID
ORDER BY z.[IssuedDate]
