-- Sales register: invoices and receipts of the chosen types and warehouses (none chosen: all) in the period,
-- by issue or sale date, with net and VAT per rate pivoted into columns and totals; receipts already
-- invoiced are left out when asked. The form replaces the type, warehouse and rate-column tokens below
-- (not named in this comment, as the form's Replace would reach into it).
SELECT i.[IDInvoice], i.[Number] AS [Numer faktury], i.[IssuedDate] AS [Data wystawienia], i.[InvoiceDate] AS [Data sprzedaży],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], k.[NIP], c.[ShortName] AS [Waluta],
    @STAWKI
    CAST(ROUND([dbo].[InvoiceValue](i.[IDInvoice], @ForceBaseCurrency), @Prec) AS decimal(18,2)) AS [Wartość Netto],
    CAST(ROUND([dbo].[InvoiceVatValue](i.[IDInvoice], @ForceBaseCurrency), @Prec) AS decimal(18,2)) AS [Łączna kwota podatku],
    CAST(ROUND([dbo].[InvoiceGrossValue](i.[IDInvoice], @ForceBaseCurrency), @Prec) AS decimal(18,2)) AS [Wartość faktury z podatkiem]
FROM [dbo].[Invoices] i
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN (SELECT p.* FROM (SELECT l.[IDInvoice], l.[IDVat], [dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], @ForceBaseCurrency) AS [Val]
                            FROM [dbo].[InvoiceLines] l) s
           PIVOT (SUM(s.[Val]) FOR s.[IDVat] IN (@LISTA_STAWEK)) p) PivotNetValue ON PivotNetValue.[IDInvoice] = i.[IDInvoice]
LEFT JOIN (SELECT p.* FROM (SELECT l.[IDInvoice], l.[IDVat], [dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], @ForceBaseCurrency) AS [Val]
                            FROM [dbo].[InvoiceLines] l) s
           PIVOT (SUM(s.[Val]) FOR s.[IDVat] IN (@LISTA_STAWEK)) p) PivotVatValue ON PivotVatValue.[IDInvoice] = i.[IDInvoice]
WHERE i.[IDInvoiceType] IN (@InvTypes)
  AND ((@SellRecord = 1 AND i.[InvoiceDate] >= @DateFrom AND i.[InvoiceDate] <= @DateTo) OR (@SellRecord = 0 AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo))
  AND (i.[IDWarehouse] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@AccountID IS NULL OR i.[IDAccount] = @AccountID)
  AND (@CurrencyID IS NULL OR @CurrencyID <= 0 OR i.[IDCurrency] = @CurrencyID)
  AND (@IgnoreRelatedReceipts = 0 OR i.[IDInvoiceType] NOT IN (19, 31)
       OR NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] dr
                      WHERE (dr.[ID1] = i.[IDInvoice] AND dr.[IDType1] = i.[IDInvoiceType] AND dr.[IDType2] IN (17, 18))
                         OR (dr.[ID2] = i.[IDInvoice] AND dr.[IDType2] = i.[IDInvoiceType] AND dr.[IDType1] IN (17, 18))))
