DECLARE @ID int, @Old decimal(18,4);
SET @ID = ISNULL(@ElementID, 0);
-- The line is given with the new quantity (in all and per delivery); it keeps the change from the stock before it.
SELECT @Old = [dbo].[IloscTowaru](@ArticleID, NULL, m.[Data], m.[IDMagazynu])
    - ISNULL((SELECT e.[Ilosc] * m.[Operator] FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = @ID AND e.[IDTowaru] = @ArticleID), 0)
FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = @DocumentID;
SET @Amount = @Amount - ISNULL(@Old, 0);
UPDATE p SET [DecParam] = d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @ID), 0) - p.[DecParam]
FROM [dbo].[Parameters] p JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = p.[IntParam]
WHERE p.[GUID] = @ParamGUID;
IF @ID <= 0
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [DataWaznosci], [NumerSerii], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    VALUES (@DocumentID, @ArticleID, @Amount, @Price, @ValidityDate, @Series, @Comment, @UserID, @UserID, 0, GETDATE(), GETDATE());
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDTowaru] = @ArticleID, [Ilosc] = @Amount, [CenaJednostkowa] = @Price, [DataWaznosci] = @ValidityDate, [NumerSerii] = @Series,
        [Uwagi] = @Comment, [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @ID;
IF @Amount < 0 AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID AND [Operator] <> 0)
    EXEC [dbo].[AllocateIssueElement] @ID, @ParamGUID;
ELSE
    DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @ID;
SELECT @ID
