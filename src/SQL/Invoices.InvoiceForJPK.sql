-- Seller/buyer data of an invoice for JPK: its contractor and its company (the main company when none is set),
-- followed by every column of the invoice for the user's JPK field mapping.
SELECT k.[Nazwa] AS [Nazwa kontrahenta], k.[IDKraju] AS [IDKraju kontrahenta], k.[KodPocztowy] AS [Kod pocztowy kontrahenta],
    k.[Miejscowosc] AS [Miejscowość kontrahenta], k.[UlicaLokal] AS [Ulica kontrahenta], k.[NIP] AS [NIP kontrahenta],
    f.[Nazwa] AS [Nazwa Firmy], f.[KodPocztowy] AS [Kod pocztowy Firmy], f.[Miejscowosc] AS [Miejscowość Firmy],
    f.[UlicaLokal] AS [Ulica Firmy], f.[IDKraju] AS [IDKraju Firmy], f.[NIP] AS [NIP Firmy],
    i.*
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = ISNULL(i.[IDCompany],
    (SELECT TOP 1 g.[IDKontrahenta] FROM [dbo].[Kontrahent] g WHERE g.[CzyGlownaFirma] = 1 ORDER BY g.[IDKontrahenta]))
WHERE i.[IDInvoice] = @InvoiceID
