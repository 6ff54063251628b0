-- GTU codes of the invoice: the distinct values of the item column @GTUCol (its name is put in the text) over
-- the invoice's lines.
SELECT DISTINCT CAST(t.[@GTUCol] AS nvarchar(255)) AS [@GTUCol]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDInvoice] = @ID AND t.[@GTUCol] IS NOT NULL
