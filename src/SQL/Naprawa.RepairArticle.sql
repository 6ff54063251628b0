-- Rebuilds the links between the item's deliveries and issues: all are dropped, then every issuing line,
-- oldest first, takes its goods from the oldest deliveries holding some (FIFO); the deliveries' "issued"
-- field follows. Documents whose lines could not be covered are returned in @ProblematicDocuments.
DECLARE @El int, @Item int, @War int, @Date datetime, @Doc nvarchar(255), @Left decimal(18,4), @Avail decimal(18,4), @Dlv int, @Bad nvarchar(max);
SET @Bad = N'';
SET @El = 0;
DECLARE @LastDate datetime, @LastEl int;
SET @LastDate = '19000101';
SET @LastEl = 0;
DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ArticleID)
   OR [IDElementuPZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ArticleID);
WHILE 1 = 1
BEGIN
    SET @El = (SELECT TOP 1 s.[IDElementuRuchuMagazynowego] FROM (
        SELECT e.[IDElementuRuchuMagazynowego], m.[Data]
        FROM [dbo].[ElementRuchuMagazynowego] e
        JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
        JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        WHERE e.[IDTowaru] = @ArticleID AND ISNULL(t.[Usluga], 0) = 0 AND e.[Ilosc] * m.[Operator] < 0
          AND ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0) < ABS(e.[Ilosc])
          AND (m.[Data] > @LastDate OR (m.[Data] = @LastDate AND e.[IDElementuRuchuMagazynowego] > @LastEl))) s
        ORDER BY s.[Data], s.[IDElementuRuchuMagazynowego]);
    IF @El IS NULL BREAK;
    SELECT @LastDate = m.[Data], @LastEl = e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego] WHERE e.[IDElementuRuchuMagazynowego] = @El;
    -- the issue line takes its goods from the oldest deliveries still holding some, up to its own date
    SELECT @Item = e.[IDTowaru], @Left = ABS(e.[Ilosc]) - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0),
           @War = m.[IDMagazynu], @Date = m.[Data], @Doc = m.[NrDokumentu]
    FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDElementuRuchuMagazynowego] = @El;
    WHILE @Left > 0
    BEGIN
        SET @Dlv = NULL;
        SELECT TOP 1 @Dlv = d.[IDElementuRuchuMagazynowego],
               @Avail = d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
        FROM [dbo].[ElementRuchuMagazynowego] d
        JOIN [dbo].[RuchMagazynowy] dm ON dm.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
        WHERE d.[IDTowaru] = @Item AND dm.[IDMagazynu] = @War AND dm.[Operator] = 1 AND d.[Ilosc] > 0 AND dm.[Data] <= @Date
          AND [dbo].[OBCutOff](dm.[IDRuchuMagazynowego], dm.[IDMagazynu], dm.[Data], @Date) = 0
          AND d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0) > 0
        ORDER BY dm.[Data], d.[IDElementuRuchuMagazynowego];
        IF @Dlv IS NULL BREAK;
        IF @Avail > @Left SET @Avail = @Left;
        INSERT INTO [dbo].[ZaleznosciPZWZ] ([IDElementuPZ], [IDElementuWZ], [Ilosc]) VALUES (@Dlv, @El, @Avail);
        SET @Left = @Left - @Avail;
    END
    IF @Left > 0 AND CHARINDEX(N', ' + @Doc + N',', N', ' + @Bad + N',') = 0
        SET @Bad = CASE WHEN @Bad = N'' THEN @Doc ELSE @Bad + N', ' + @Doc END;
END
UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
FROM [dbo].[ElementRuchuMagazynowego] d
WHERE d.[IDTowaru] = @ArticleID;
SET @ProblematicDocuments = @Bad;
