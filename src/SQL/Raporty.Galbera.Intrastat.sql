-- Intrastat: sales invoices to foreign recipients and purchase invoices from foreign suppliers of the
-- warehouse in the period, with net value, quantity and the contractor's country; filters on the ITS mark
-- (in the contractor's remarks), destination country code, NIP and name (NULL: any).
SELECT i.[IDInvoice], i.[Number] AS [Numer faktury], i.[IssuedDate] AS [Data wystawienia], r.[Nazwa] AS [Rodzaj dokumentu],
    k.[Nazwa] AS [Kontrahent], k.[NIP], kr.[Kod] AS [Kod kraju przeznaczenia], kr.[Nazwa] AS [Kraj],
    CAST(ISNULL((SELECT SUM(l.[Quantity]) FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = i.[IDInvoice]), 0) AS decimal(18,4)) AS [Ilość],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość w walucie], c.[ShortName] AS [Waluta]
FROM [dbo].[Invoices] i
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Kraj] kr ON kr.[IDKraju] = k.[IDKraju]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
WHERE i.[IDWarehouse] = @WarehouseID AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND ((@Czy_odbiorca = 1 AND i.[IDInvoiceType] IN (17, 18)) OR (@Czy_dostawca = 1 AND i.[IDInvoiceType] IN (-17, -18)))
  AND ISNULL(kr.[Kod], N'PL') <> N'PL'
  AND (@Znacznik_ITS IS NULL OR k.[Uwagi] LIKE @Znacznik_ITS)
  AND (@Kod_kraju_przeznaczenia IS NULL OR kr.[Kod] LIKE @Kod_kraju_przeznaczenia)
  AND (@NIP IS NULL OR k.[NIP] LIKE @NIP)
  AND (@Skrót_Nazwy IS NULL OR k.[Nazwa] LIKE @Skrót_Nazwy)
