-- Documents of the global search: warehouse documents, invoices and orders of the allowed types, filtered by the
-- window's type, warehouse, contractor, item, item barcode, notes, company account, current year/month, user and
-- batch number (0, NULL or unticked: any). Orders without a warehouse belong to every warehouse, as in the order
-- lists; invoice and order lines have no batch numbers.
SELECT CAST(d.[IDType] AS bigint) * 10000000 + d.[IDDoc] AS [ID], d.[Numer Dokumentu], r.[Nazwa] AS [Rodzaj dokumentu], d.[Data],
       d.[Wartość dokumentu], k.[Nazwa] AS [Kontrahent], d.[IDKontrahenta]
FROM (SELECT 1 AS [Src], m.[IDRuchuMagazynowego] AS [IDDoc], m.[IDRodzajuRuchuMagazynowego] AS [IDType], m.[NrDokumentu] AS [Numer Dokumentu], m.[Data],
             CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość dokumentu],
             m.[IDKontrahenta], m.[IDMagazynu], m.[Uwagi], m.[IDCompany], m.[IDUzytkownika]
      FROM [dbo].[RuchMagazynowy] m
      UNION ALL
      SELECT 2, i.[IDInvoice], i.[IDInvoiceType], i.[Number], i.[InvoiceDate], CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)),
             i.[IDAccount], i.[IDWarehouse], i.[Remarks], i.[IDCompany], i.[IDUser]
      FROM [dbo].[Invoices] i
      UNION ALL
      SELECT 3, o.[IDOrder], o.[IDOrderType], o.[Number], o.[Date], CAST([dbo].[OrderValue](o.[IDOrder], 1) AS decimal(18,2)),
             o.[IDAccount], ISNULL(o.[IDWarehouse], @IDMagazynu), o.[Remarks], o.[IDCompany], o.[IDUser]
      FROM [dbo].[Orders] o) d
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = d.[IDType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDKontrahenta]
WHERE d.[Numer Dokumentu] IS NOT NULL AND d.[IDType] IN (@AvailableDocumentTypes)
  AND (@IDRodzajuRuchuMagazynowego = 0 OR d.[IDType] = @IDRodzajuRuchuMagazynowego)
  AND (@Wszedzie = 1 OR d.[IDMagazynu] = @IDMagazynu)
  AND (@IDKontrahenta = 0 OR d.[IDKontrahenta] = @IDKontrahenta)
  AND (@IDTowaru = 0 AND @KodKreskowy IS NULL AND @Series IS NULL
       OR EXISTS (SELECT 1 FROM (SELECT 1 AS [Src], e.[IDRuchuMagazynowego] AS [IDDoc], e.[IDTowaru] AS [IDItem], e.[NumerSerii] FROM [dbo].[ElementRuchuMagazynowego] e
                                 UNION ALL SELECT 2, il.[IDInvoice], il.[IDItem], NULL FROM [dbo].[InvoiceLines] il
                                 UNION ALL SELECT 3, ol.[IDOrder], ol.[IDItem], NULL FROM [dbo].[OrderLines] ol) l
                  JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
                  WHERE l.[Src] = d.[Src] AND l.[IDDoc] = d.[IDDoc] AND (@IDTowaru = 0 OR l.[IDItem] = @IDTowaru)
                    AND (@KodKreskowy IS NULL OR t.[KodKreskowy] LIKE @KodKreskowy) AND (@Series IS NULL OR l.[NumerSerii] LIKE @Series)))
  AND (@Uwagi IS NULL OR d.[Uwagi] LIKE @Uwagi)
  AND (ISNULL(@IDCompany, 0) <= 0 OR d.[IDCompany] = @IDCompany)
  AND (@ThisYear = 0 OR YEAR(d.[Data]) = YEAR(GETDATE()))
  AND (@ThisMonth = 0 OR DATEDIFF(month, d.[Data], GETDATE()) = 0)
  AND (@ShowUserDocsOnly = 0 OR d.[IDUzytkownika] = @IDUzytkownika)
