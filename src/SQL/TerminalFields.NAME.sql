-- Position (1-5) of the collector field holding the NAME value in the Terminal1..Terminal5 settings
-- (defaults: CODE, QTY, PRICE, EMPTY, EMPTY); 0 when no field holds it.
SELECT ISNULL(MIN(f.[Nr]), 0)
FROM (SELECT 1 AS [Nr], N'Terminal1' AS [Nazwa], N'CODE' AS [Domyslna]
      UNION ALL SELECT 2, N'Terminal2', N'QTY'
      UNION ALL SELECT 3, N'Terminal3', N'PRICE'
      UNION ALL SELECT 4, N'Terminal4', N'EMPTY'
      UNION ALL SELECT 5, N'Terminal5', N'EMPTY') f
WHERE ISNULL((SELECT TOP 1 u.[Wartosc] FROM [dbo].[Ustawienia] u WHERE u.[Nazwa] = f.[Nazwa] ORDER BY u.[IDUstawienia]), f.[Domyslna]) = N'NAME';
