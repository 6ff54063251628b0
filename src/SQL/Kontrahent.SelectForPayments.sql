SELECT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość],
    ISNULL((SELECT SUM([dbo].[InvoiceGrossValue](i.[IDInvoice], 0)) FROM [dbo].[Invoices] i WHERE i.[IDAccount] = k.[IDKontrahenta] AND ISNULL(i.[IDCurrency], @DefaultCurrencyID) = @DefaultCurrencyID
        AND i.[Number] IS NOT NULL AND (@SellRecord = 1 AND i.[IDInvoiceType] IN (17, 18, 19, 22, 23, 31) OR @SellRecord = 0 AND i.[IDInvoiceType] IN (-17, -18))), 0) AS [Wartość faktur]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[CzyFirma], 0) = 0 AND ISNULL(k.[Archiwalny], 0) = 0
  AND (@SellRecord = 1 AND k.[Odbiorca] = 1 OR @SellRecord = 0 AND k.[Dostawca] = 1)
