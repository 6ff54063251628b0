DECLARE @OldPrec int, @Tab nvarchar(128), @Col nvarchar(128), @Sql nvarchar(max);
IF EXISTS (SELECT 1 FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @ID)
BEGIN
    SELECT @OldPrec = [Precision], @Tab = [Tabela], @Col = [Kolumna] FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @ID;
    UPDATE [dbo].[DedykowanaKolumna]
    SET [Nazwa] = @Nazwa, [Widocznosc] = @Widocznosc, [Typ] = @Typ, [Mandatory] = @Mandatory, [Sequence] = @Sequence,
        [Precision] = @Prec, [Gs1AppIdentifier] = @Gs1AppIdentifier, [IsUnique] = @IsUnique, [IsLimited] = @IsLimited,
        [DefaultValue] = @DefaultValue, [MinValue] = @MinValue, [MaxValue] = @MaxValue, [MaxLength] = @MaxLength
    WHERE [ID] = @ID;
    -- a decimal column takes its new number of decimal places
    IF @Typ = N'Decimal' AND @Prec IS NOT NULL AND ISNULL(@OldPrec, -1) <> @Prec AND COL_LENGTH(N'[dbo].' + QUOTENAME(@Tab), @Col) IS NOT NULL
    BEGIN
        SET @Sql = N'ALTER TABLE [dbo].' + QUOTENAME(@Tab) + N' ALTER COLUMN ' + QUOTENAME(@Col) + N' decimal(18, ' + CAST(@Prec AS nvarchar(10)) + N') NULL';
        EXEC (@Sql);
    END
    SELECT @ID;
END
ELSE
BEGIN
    INSERT INTO [dbo].[DedykowanaKolumna] ([Nazwa], [Widocznosc], [Typ], [Mandatory], [Sequence], [Precision], [Gs1AppIdentifier],
        [IsUnique], [IsLimited], [DefaultValue], [MinValue], [MaxValue], [MaxLength], [Flags])
    VALUES (@Nazwa, @Widocznosc, @Typ, @Mandatory, @Sequence, @Prec, @Gs1AppIdentifier,
        @IsUnique, @IsLimited, @DefaultValue, @MinValue, @MaxValue, @MaxLength, 0);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
