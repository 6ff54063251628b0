DECLARE @Item int, @Dlv int, @Cnt int, @Src int, @Dst int, @DstDocID int, @Price decimal(18,4), @G nvarchar(50);
DECLARE @SN TABLE ([Number] nvarchar(255), [IDTowaru] int, [IDElementuPZ] int);
INSERT INTO @SN ([Number], [IDTowaru], [IDElementuPZ])
SELECT p.[StringParam], st.[IDTowaru], st.[IDElementuPZ]
FROM [dbo].[Parameters] p
JOIN [dbo].[SNStock](GETDATE()) st ON st.[Number] = p.[StringParam] AND st.[Cnt] > 0 AND st.[IDMagazynu] = @SrcWarehouseID
WHERE p.[GUID] = @Guid;
SELECT TOP 1 @DstDocID = p.[IDRuchuMagazynowegoDo]
FROM [dbo].[PrzesunieciaMM] p JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
WHERE p.[IDRuchuMagazynowegoZ] = @DocID AND d.[IDMagazynu] = @DstWarehouseID;
IF @DstDocID IS NULL AND EXISTS (SELECT 1 FROM @SN)
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Uwagi], [Operator],
        [IDMagazynuZ], [IDMagazynuDo], [IDCompany], [Utworzono], [Zmodyfikowano])
    SELECT s.[IDRodzajuRuchuMagazynowego], @DstWarehouseID, @UserID, s.[Data], s.[NrDokumentu], s.[Uwagi], 1, s.[IDMagazynu], @DstWarehouseID, s.[IDCompany], GETDATE(), GETDATE()
    FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = @DocID;
    SET @DstDocID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[PrzesunieciaMM] ([IDRuchuMagazynowegoZ], [IDRuchuMagazynowegoDo]) VALUES (@DocID, @DstDocID);
    UPDATE [dbo].[RuchMagazynowy] SET [IDRuchuMagazynowegoDo] = @DstDocID WHERE [IDRuchuMagazynowego] = @DocID;
END
WHILE EXISTS (SELECT 1 FROM @SN)
BEGIN
    SELECT TOP 1 @Item = [IDTowaru], @Dlv = [IDElementuPZ] FROM @SN ORDER BY [IDTowaru], [IDElementuPZ];
    SELECT @Cnt = COUNT(*) FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
    SELECT @Price = ISNULL([CenaJednostkowa], 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @Dlv;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [NumerSerii], [DataWaznosci],
        [Uzytkownik], [IDUserCreated], [IDMagazynuZ], [IDMagazynuDo], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DocID, @Item, @Cnt, @Price, N'', d.[NumerSerii], d.[DataWaznosci], @UserID, @UserID, @SrcWarehouseID, @DstWarehouseID, 0, GETDATE(), GETDATE(), d.[Jednostka]
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] = @Dlv;
    SET @Src = CAST(SCOPE_IDENTITY() AS int);
    SET @G = CAST(NEWID() AS nvarchar(50));
    INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@G, @Dlv, @Cnt);
    EXEC [dbo].[AllocateIssueElement] @Src, @G;
    DELETE FROM [dbo].[Parameters] WHERE [GUID] = @G;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [NumerSerii], [DataWaznosci],
        [IDWarehouseLocation], [IDRodzic], [Uzytkownik], [IDUserCreated], [IDMagazynuZ], [IDMagazynuDo], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DstDocID, @Item, @Cnt, @Price, N'', d.[NumerSerii], d.[DataWaznosci], @LocID, @Src, @UserID, @UserID, @SrcWarehouseID, @DstWarehouseID, 0, GETDATE(), GETDATE(), d.[Jednostka]
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] = @Dlv;
    SET @Dst = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT @Src, @Item, [Number] FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv
    UNION ALL
    SELECT @Dst, @Item, [Number] FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
    DELETE FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
END
SELECT 1
