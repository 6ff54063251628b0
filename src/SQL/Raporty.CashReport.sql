-- Cash documents (KP/KW) of the warehouse in the period; with points of sale active only those paying
-- invoices printed on the chosen points of sale (@POSIDS).
SELECT c.[IDCashDocument], c.[Number] AS [Numer dokumentu], c.[Date] AS [Data], r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent],
    CAST(c.[Amount] AS decimal(18,2)) AS [Kwota], i.[Number] AS [Faktura],
    CASE WHEN ISNULL(i.[IDCurrency], @DefaultCurrencyID) <> @DefaultCurrencyID THEN cu.[ShortName] END AS [Waluta faktury],
    u.[NazwaUzytkownika] AS [Użytkownik], c.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = c.[IDType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = c.[IDAccount]
LEFT JOIN [dbo].[Invoices] i ON i.[IDInvoice] = c.[IDInvoice]
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = c.[IDUser]
WHERE c.[IDWarehouse] = @WarehouseID AND c.[IDType] IN (21, 24) AND c.[Date] >= @DateFrom AND c.[Date] <= @DateTo
  AND (@IsPointOfSalesActive = 0 OR i.[FiscalPrinterID] IN (@POSIDS))
