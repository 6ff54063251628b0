DECLARE @Item int, @Dlv int, @Cnt int, @Neg int, @Pos int, @Price decimal(18,4), @G nvarchar(50);
DECLARE @SN TABLE ([Number] nvarchar(255), [IDTowaru] int, [IDElementuPZ] int);
INSERT INTO @SN ([Number], [IDTowaru], [IDElementuPZ])
SELECT p.[StringParam], st.[IDTowaru], st.[IDElementuPZ]
FROM [dbo].[Parameters] p
JOIN [dbo].[SNStock](GETDATE()) st ON st.[Number] = p.[StringParam] AND st.[Cnt] > 0
    AND st.[IDMagazynu] = (SELECT [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID)
WHERE p.[GUID] = @Guid;
WHILE EXISTS (SELECT 1 FROM @SN)
BEGIN
    SELECT TOP 1 @Item = [IDTowaru], @Dlv = [IDElementuPZ] FROM @SN ORDER BY [IDTowaru], [IDElementuPZ];
    SELECT @Cnt = COUNT(*) FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
    SELECT @Price = ISNULL([CenaJednostkowa], 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @Dlv;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
        [IDWarehouseLocation], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DocID, @Item, -@Cnt, @Price, N'', @UserID, @UserID, d.[IDWarehouseLocation], 0, GETDATE(), GETDATE(), d.[Jednostka]
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] = @Dlv;
    SET @Neg = CAST(SCOPE_IDENTITY() AS int);
    SET @G = CAST(NEWID() AS nvarchar(50));
    INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@G, @Dlv, @Cnt);
    EXEC [dbo].[AllocateIssueElement] @Neg, @G;
    DELETE FROM [dbo].[Parameters] WHERE [GUID] = @G;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
        [IDWarehouseLocation], [IDRodzic], [NumerSerii], [DataWaznosci], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DocID, @Item, @Cnt, @Price, N'', @UserID, @UserID, @LocID, @Neg, d.[NumerSerii], d.[DataWaznosci], 0, GETDATE(), GETDATE(), d.[Jednostka]
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] = @Dlv;
    SET @Pos = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT @Neg, @Item, [Number] FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv
    UNION ALL
    SELECT @Pos, @Item, [Number] FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
    DELETE FROM @SN WHERE [IDTowaru] = @Item AND [IDElementuPZ] = @Dlv;
END
SELECT 1
