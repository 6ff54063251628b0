IF @Amount > 0 OR @Mode = 1
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @DocumentID, t.[IDTowaru], @Amount, CASE WHEN @Amount <> 0 THEN ROUND(@Value / @Amount, 4) ELSE ISNULL(t.[CenaZakupu], 0) END,
        (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'', @UserID, @UserID, 0, GETDATE(), GETDATE()
    FROM [dbo].[Towar] t
    WHERE t.[IDTowaru] = @ArticleID
      AND NOT EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] = @ArticleID)
