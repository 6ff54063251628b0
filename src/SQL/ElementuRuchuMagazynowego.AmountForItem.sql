SELECT ISNULL(SUM([Ilosc]), 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocID AND [IDTowaru] = @ItemID
