SELECT ISNULL(SUM(p.[Ilosc] * CASE WHEN @MagIsNetto = 1 THEN p.[Zakup] * (1 + p.[Stawka] / 100) ELSE p.[Zakup] END), 0) AS [CenaZakupuBrutto],
       ISNULL(SUM(p.[Ilosc] * CASE WHEN @MagIsNetto = 1 THEN p.[Zakup] ELSE p.[Zakup] / (1 + p.[Stawka] / 100) END), 0) AS [CenaZakupuNetto],
       ISNULL(SUM(p.[Ilosc] * CASE WHEN @MagIsNetto = 1 THEN p.[Sprzedaz] ELSE p.[Sprzedaz] / (1 + p.[Stawka] / 100) END), 0) AS [CenaSprzedazyNetto],
       ISNULL(SUM(p.[Ilosc] * CASE WHEN @MagIsNetto = 1 THEN p.[Sprzedaz] * (1 + p.[Stawka] / 100) ELSE p.[Sprzedaz] END), 0) AS [CenaSprzedazyBrutto]
FROM (
    SELECT eb.[Ilosc],
           ISNULL(eb.[CenaZakupu], [dbo].[ItemAvgPurchasePrice](t.[IDTowaru], @Date)) AS [Zakup],
           -- the library's own price of the element, or with prices calculated the item's card price
           CASE WHEN @CalculateSellPrice = 1 THEN ISNULL(eb.[Cena], ISNULL(t.[CenaSprzedazy], 0)) ELSE ISNULL(t.[CenaSprzedazy], 0) END AS [Sprzedaz],
           ISNULL(v.[Rate], @DefaultRate) AS [Stawka]
    FROM [dbo].[ElementBiblioteki] eb
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
    WHERE eb.[IDBiblioteki] = @LibID
) p
