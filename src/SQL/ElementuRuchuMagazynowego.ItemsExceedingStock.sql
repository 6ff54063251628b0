SELECT DISTINCT e.[IDTowaru]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND ISNULL(t.[Usluga], 0) = 0
  AND (@NegativeElementsOnly = 0 OR e.[Ilosc] < 0)
  AND ABS(e.[Ilosc]) > ISNULL((SELECT SUM(x.[Ilosc] * m.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] x
                               JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = x.[IDRuchuMagazynowego]
                               WHERE x.[IDTowaru] = e.[IDTowaru] AND m.[IDMagazynu] = d.[IDMagazynu] AND m.[Data] <= @DocDate
                                 AND m.[IDRuchuMagazynowego] <> @DocID AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DocDate) = 0), 0)
