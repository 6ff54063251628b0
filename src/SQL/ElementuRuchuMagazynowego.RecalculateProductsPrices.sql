DECLARE @MatValue decimal(18,4), @ProdQty decimal(18,4), @Price decimal(18,4), @El int;
SELECT @MatValue = ISNULL(SUM(ABS(e.[Ilosc]) * ISNULL(e.[CenaJednostkowa], 0)), 0)
FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[Ilosc] < 0;
IF @UseAssemblyLinesTable = 1
BEGIN
    SELECT @ProdQty = ISNULL(SUM(ISNULL([Quantity], 0)), 0) FROM [dbo].[AssemblyLines] WHERE [IDAssembly] = @AssemblyID;
    SET @Price = CASE WHEN @ProdQty <> 0 THEN ROUND(@MatValue / @ProdQty, 4) ELSE 0 END;
    UPDATE [dbo].[AssemblyLines] SET [Price] = @Price, [Modified] = GETDATE() WHERE [IDAssembly] = @AssemblyID;
END
ELSE
BEGIN
    SELECT @ProdQty = ISNULL(SUM(e.[Ilosc]), 0) FROM [dbo].[ElementRuchuMagazynowego] e
    WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[Ilosc] > 0 AND ISNULL(e.[Flags], 0) & 1 <> 0;
    SET @Price = CASE WHEN @ProdQty <> 0 THEN ROUND(@MatValue / @ProdQty, 4) ELSE 0 END;
    UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = @Price, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocID AND [Ilosc] > 0 AND ISNULL([Flags], 0) & 1 <> 0;
    IF @UpdateIssues = 1
    BEGIN
        SET @El = 0;
        WHILE 1 = 1
        BEGIN
            SELECT @El = MIN([IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego]
            WHERE [IDRuchuMagazynowego] = @DocID AND [Ilosc] > 0 AND ISNULL([Flags], 0) & 1 <> 0 AND [IDElementuRuchuMagazynowego] > @El;
            IF @El IS NULL BREAK;
            EXEC [dbo].[UpdatePriceForIssues] @El, 0, 1, 0;
        END
    END
END
