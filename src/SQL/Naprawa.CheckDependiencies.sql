-- 1 when every issuing line of the item (a line that takes goods out) is linked to deliveries for its
-- whole quantity, else 0. Services hold no stock and are always fine.
SELECT CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    WHERE e.[IDTowaru] = @IDTowaru AND ISNULL(t.[Usluga], 0) = 0 AND e.[Ilosc] * m.[Operator] < 0
      AND ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0) <> ABS(e.[Ilosc])
) THEN 0 ELSE 1 END
