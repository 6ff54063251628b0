DECLARE @Total decimal(18,4);
SELECT @Total = SUM([Ilosc] * [CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocID;
IF ISNULL(@Total, 0) <> 0
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [CenaJednostkowa] = [CenaJednostkowa] + [CenaJednostkowa] * @Cost / @Total, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocID AND [Ilosc] <> 0
