DECLARE @DstWarID int, @DstDocID int, @Price decimal(18,7);
SELECT @DstWarID = [IDMagazynu] FROM [dbo].[Towar] WHERE [IDTowaru] = @DstArticleID;
IF ISNULL(@SrcElementID, 0) <= 0
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [Uwagi], [NumerSerii], [DataWaznosci], [Uzytkownik], [IDUserCreated],
        [IDMagazynuZ], [IDMagazynuDo], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @SrcDocID, @SrcArticleID, CASE WHEN m.[Operator] = 1 THEN -@Amount ELSE @Amount END, @Comment, @BatchNumber, @BatchDate, @UserID, @UserID, m.[IDMagazynu], @DstWarID, 0, GETDATE(), GETDATE()
    FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = @SrcDocID;
    SET @SrcElementID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDTowaru] = @SrcArticleID, [Ilosc] = CASE WHEN [Ilosc] < 0 THEN -@Amount ELSE @Amount END, [Uwagi] = @Comment, [NumerSerii] = @BatchNumber, [DataWaznosci] = @BatchDate,
        [Uzytkownik] = @UserID, [IDMagazynuDo] = @DstWarID, [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @SrcElementID;
EXEC [dbo].[AllocateIssueElement] @SrcElementID, @GUID;
SELECT @Price = CASE WHEN SUM(z.[Ilosc]) > 0 THEN SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / SUM(z.[Ilosc]) ELSE 0 END
FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
WHERE z.[IDElementuWZ] = @SrcElementID;
UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = ISNULL(@Price, 0) WHERE [IDElementuRuchuMagazynowego] = @SrcElementID;
SELECT TOP 1 @DstDocID = p.[IDRuchuMagazynowegoDo]
FROM [dbo].[PrzesunieciaMM] p JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
WHERE p.[IDRuchuMagazynowegoZ] = @SrcDocID AND d.[IDMagazynu] = @DstWarID;
IF @DstDocID IS NULL
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Uwagi], [Operator],
        [IDMagazynuZ], [IDMagazynuDo], [IDCompany], [Utworzono], [Zmodyfikowano])
    SELECT s.[IDRodzajuRuchuMagazynowego], @DstWarID, @UserID, s.[Data], s.[NrDokumentu], s.[Uwagi], 1, s.[IDMagazynu], @DstWarID, s.[IDCompany], GETDATE(), GETDATE()
    FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = @SrcDocID;
    SET @DstDocID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[PrzesunieciaMM] ([IDRuchuMagazynowegoZ], [IDRuchuMagazynowegoDo]) VALUES (@SrcDocID, @DstDocID);
    UPDATE [dbo].[RuchMagazynowy] SET [IDRuchuMagazynowegoDo] = @DstDocID WHERE [IDRuchuMagazynowego] = @SrcDocID;
END
IF ISNULL(@DstElementID, 0) <= 0
    SELECT @DstElementID = [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @SrcElementID;
IF ISNULL(@DstElementID, 0) <= 0
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [NumerSerii], [DataWaznosci],
        [IDWarehouseLocation], [IDRodzic], [Uzytkownik], [IDUserCreated], [IDMagazynuZ], [IDMagazynuDo], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @DstDocID, @DstArticleID, @Amount, ISNULL(@Price, 0), @Comment, @BatchNumber, @BatchDate, @Location, @SrcElementID, @UserID, @UserID,
        s.[IDMagazynu], @DstWarID, 0, GETDATE(), GETDATE()
    FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = @SrcDocID;
    SET @DstElementID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDRuchuMagazynowego] = @DstDocID, [IDTowaru] = @DstArticleID, [Ilosc] = @Amount, [CenaJednostkowa] = ISNULL(@Price, 0), [Uwagi] = @Comment,
        [NumerSerii] = @BatchNumber, [DataWaznosci] = @BatchDate, [IDWarehouseLocation] = @Location, [IDRodzic] = @SrcElementID,
        [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @DstElementID;
DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @DstElementID;
INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
SELECT @DstElementID, @DstArticleID, s.[Number] FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = @SrcElementID
