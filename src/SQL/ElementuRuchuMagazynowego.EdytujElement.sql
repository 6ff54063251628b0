UPDATE [dbo].[ElementRuchuMagazynowego]
SET [IDTowaru] = @IDTowaru, [Ilosc] = @Ilosc, [CenaJednostkowa] = @CenaJednostkowa, [Uwagi] = @Uwagi, [Uzytkownik] = @IDUzytkownika, [Zmodyfikowano] = GETDATE()
WHERE [IDElementuRuchuMagazynowego] = @IDElementu;
IF EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
           WHERE e.[IDElementuRuchuMagazynowego] = @IDElementu AND m.[Operator] = -1)
    EXEC [dbo].[AllocateIssueElement] @IDElementu, NULL
