SELECT ISNULL(SUM(eb.[Ilosc] * ISNULL(eb.[CenaZakupu], ISNULL(t.[CenaZakupu], 0))), 0)
FROM [dbo].[ElementBiblioteki] eb
JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
WHERE eb.[IDBiblioteki] = @ID;
