SELECT ISNULL(SUM(CASE WHEN e.[Ilosc] * m.[Operator] > 0 THEN 1 WHEN e.[Ilosc] * m.[Operator] < 0 THEN -1 ELSE 0 END), 0)
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[Number] = @Number AND e.[IDElementuRuchuMagazynowego] <> @ElementID AND (@SNUniqeMode = 0 OR e.[IDTowaru] = @ItemID)
  AND m.[IDMagazynu] = @MagID AND m.[Data] <= @MaxDate AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @MaxDate) = 0
