SELECT CAST(ISNULL([dbo].[IloscTowaru](@ItemID, '1900-01-01', m.[Data], m.[IDMagazynu]), 0)
     + ISNULL((SELECT -SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[IDTowaru] = @ItemID AND e.[IDElementuRuchuMagazynowego] = @ExcludedElementID), 0) AS decimal(18,4))
FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = @DocID
