-- Issues and customer returns (WZ, WZk) in the period with the invoices related to them.
SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dokument WZ/Kor], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], mg.[Nazwa] AS [Magazyn],
    CAST(ISNULL((SELECT SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Netto],
    CAST(ISNULL((SELECT SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) * (1 + ISNULL(v.[Rate], 0) / 100)) FROM [dbo].[ElementRuchuMagazynowego] e
                 JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
                 WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Brutto],
    CAST(ISNULL((SELECT SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość],
    CAST(NULL AS nvarchar(255)) AS [Stawka VAT], rt.[Nazwa] AS [Rodzaj transportu], m.[TransportNumber] AS [Numer transportu],
    (SELECT MIN(c.[ShortName]) FROM [dbo].[DocumentRelations] dr JOIN [dbo].[Invoices] i ON i.[IDInvoice] = CASE WHEN dr.[ID1] = m.[IDRuchuMagazynowego] THEN dr.[ID2] ELSE dr.[ID1] END
     JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
     WHERE (dr.[ID1] = m.[IDRuchuMagazynowego] AND dr.[IDType1] = m.[IDRodzajuRuchuMagazynowego] AND dr.[IDType2] IN (17, 18, 19, 31))
        OR (dr.[ID2] = m.[IDRuchuMagazynowego] AND dr.[IDType2] = m.[IDRodzajuRuchuMagazynowego] AND dr.[IDType1] IN (17, 18, 19, 31))) AS [Waluta faktury],
    STUFF((SELECT N', ' + i.[Number] FROM [dbo].[DocumentRelations] dr
           JOIN [dbo].[Invoices] i ON i.[IDInvoice] = CASE WHEN dr.[ID1] = m.[IDRuchuMagazynowego] THEN dr.[ID2] ELSE dr.[ID1] END
           WHERE (dr.[ID1] = m.[IDRuchuMagazynowego] AND dr.[IDType1] = m.[IDRodzajuRuchuMagazynowego] AND dr.[IDType2] IN (17, 18, 19, 31))
              OR (dr.[ID2] = m.[IDRuchuMagazynowego] AND dr.[IDType2] = m.[IDRodzajuRuchuMagazynowego] AND dr.[IDType1] IN (17, 18, 19, 31))
           FOR XML PATH('')), 1, 2, N'') AS [Faktury]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = m.[IDRodzajuTransportu]
WHERE (m.[IDRodzajuRuchuMagazynowego] IN (2, 4) OR r.[IDParent] IN (2, 4)) AND m.[Data] >= @DateMin AND m.[Data] <= @DateMax
  AND (@AccountID IS NULL OR m.[IDKontrahenta] = @AccountID)
  AND (@AllWarehouses = 1 OR m.[IDMagazynu] = @WarehouseID)
