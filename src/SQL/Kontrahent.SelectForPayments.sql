SELECT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość],
    ISNULL((SELECT SUM(i.[GrossValue]) FROM [dbo].[Invoices] i WHERE i.[IDAccount] = k.[IDKontrahenta] AND ISNULL(i.[IDCurrency], @DefaultCurrencyID) = @DefaultCurrencyID), 0) AS [Wartość faktur]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[CzyFirma], 0) = 0 AND ISNULL(k.[Archiwalny], 0) = 0
  AND (@SellRecord = 1 AND k.[Odbiorca] = 1 OR @SellRecord = 0 AND k.[Dostawca] = 1)
