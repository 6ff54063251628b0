-- Items that stand at different VAT rates on the invoices @Invoices (replaced in the text with the IDs).
SELECT l.[IDItem], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], COUNT(DISTINCT ISNULL(l.[IDVat], -1)) AS [Liczba stawek VAT]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDInvoice] IN (@Invoices)
GROUP BY l.[IDItem], t.[Nazwa], t.[KodKreskowy]
HAVING COUNT(DISTINCT ISNULL(l.[IDVat], -1)) > 1
