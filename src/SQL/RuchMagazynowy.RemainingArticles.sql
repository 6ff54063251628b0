SELECT COUNT(*) FROM (
    SELECT e.[IDTowaru]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE m.[IDMagazynu] = @WarehouseID AND m.[Data] <= @Date AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0
    GROUP BY e.[IDTowaru]
    HAVING SUM(e.[Ilosc] * m.[Operator]) > 0
       AND e.[IDTowaru] NOT IN (SELECT x.[IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] IS NOT NULL)
) t
