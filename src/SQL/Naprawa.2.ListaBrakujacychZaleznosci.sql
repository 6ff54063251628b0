-- Names of the items with issuing lines not fully linked to deliveries ('' when there are none).
SELECT ISNULL(STUFF((SELECT N', ' + t.[Nazwa] FROM [dbo].[Towar] t
    WHERE ISNULL(t.[Usluga], 0) = 0 AND EXISTS (
        SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
        JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
        WHERE e.[IDTowaru] = t.[IDTowaru] AND e.[Ilosc] * m.[Operator] < 0
          AND ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0) < ABS(e.[Ilosc]))
    ORDER BY t.[Nazwa]
    FOR XML PATH('')), 1, 2, N''), N'')
