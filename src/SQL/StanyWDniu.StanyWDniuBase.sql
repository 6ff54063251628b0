ALTER FUNCTION [dbo].[StanyWDniu] (@DataMax datetime)
RETURNS TABLE
AS
RETURN (
    SELECT e.[IDTowaru], m.[IDMagazynu], SUM(e.[Ilosc] * m.[Operator]) AS [ilosc],
           SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], m.[Operator])) AS [wartosc]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
    WHERE m.[Data] <= @DataMax AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
    GROUP BY e.[IDTowaru], m.[IDMagazynu]
    HAVING SUM(e.[Ilosc] * m.[Operator]) > 0
)
