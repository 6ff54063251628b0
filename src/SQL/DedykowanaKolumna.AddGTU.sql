DECLARE @IDDC int, @Nr int;
EXEC [dbo].[AddDedicatedColumn] N'Towar', N'ComboDef', N'GTU', NULL, 2, NULL, @IDDC OUTPUT;
SET @Nr = 1;
WHILE @Nr <= 13
BEGIN
    INSERT INTO [dbo].[DedicatedComboDict] ([Table], [ColumnName], [Wartosc], [IsDefault])
    VALUES (N'Towar', N'GTU', N'GTU_' + RIGHT(N'0' + CAST(@Nr AS nvarchar(2)), 2), 0);
    SET @Nr = @Nr + 1;
END
