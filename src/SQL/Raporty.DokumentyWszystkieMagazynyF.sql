SELECT CAST(i.[IDInvoiceType] AS bigint) * 10000000 + i.[IDInvoice] AS [ID],
    i.[IDInvoice], i.[Number] AS [Nr Dokumentu], i.[InvoiceDate] AS [Data], r.[Nazwa] AS [Rodzaj dokumentu],
    mg.[Nazwa] AS [Magazyn],
    k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość Dokumentu],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość Brutto],
    CAST(NULL AS decimal(18,2)) AS [Wartość Zakupu],
    gk.[Nazwa] AS [Grupa kosztów], u.[NazwaUzytkownika] AS [Użytkownik], i.[Remarks] AS [Uwagi]
FROM [dbo].[Invoices] i
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = i.[IDCostType]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = i.[IDWarehouse]
WHERE EXISTS (SELECT 1 FROM [dbo].[UprawnieniaDoMagazynow] ud WHERE ud.[IDMagazynu] = i.[IDWarehouse] AND ud.[IDUzytkownika] = @IDUzytkownika AND ud.[Uprawniony] = 1)
  AND (i.[IDInvoiceType] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR i.[IDAccount] = @IDKontrahenta)
  AND i.[InvoiceDate] >= @dataMin AND i.[InvoiceDate] <= @dataMax
