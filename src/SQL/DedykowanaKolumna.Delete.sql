DECLARE @Tab nvarchar(128), @Col nvarchar(128), @ColName nvarchar(255), @DfName nvarchar(128), @Sql nvarchar(max), @CompID int;
SELECT @Tab = [Tabela], @Col = [Kolumna], @ColName = [Nazwa] FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @ID;
IF @Tab IS NOT NULL
BEGIN
    -- default value and uniqueness trigger go first, or the column cannot be dropped
    SELECT @DfName = d.[name] FROM sys.default_constraints d
    JOIN sys.columns c ON c.[object_id] = d.[parent_object_id] AND c.[column_id] = d.[parent_column_id]
    WHERE d.[parent_object_id] = OBJECT_ID(N'[dbo].' + QUOTENAME(@Tab)) AND c.[name] = @Col;
    IF @DfName IS NOT NULL
    BEGIN
        SET @Sql = N'ALTER TABLE [dbo].' + QUOTENAME(@Tab) + N' DROP CONSTRAINT ' + QUOTENAME(@DfName);
        EXEC (@Sql);
    END
    IF OBJECT_ID(N'[dbo].' + QUOTENAME(N'TR_' + @Tab + N'_' + @Col + N'_Unique'), N'TR') IS NOT NULL
    BEGIN
        SET @Sql = N'DROP TRIGGER [dbo].' + QUOTENAME(N'TR_' + @Tab + N'_' + @Col + N'_Unique');
        EXEC (@Sql);
    END
    IF COL_LENGTH(N'[dbo].' + QUOTENAME(@Tab), @Col) IS NOT NULL
    BEGIN
        SET @Sql = N'ALTER TABLE [dbo].' + QUOTENAME(@Tab) + N' DROP COLUMN ' + QUOTENAME(@Col);
        EXEC (@Sql);
    END
    DELETE FROM [dbo].[DedicatedComboDict] WHERE [Table] = @Tab AND [ColumnName] = @ColName;
    -- the copy of a document line column kept for assembly lines goes with it
    IF @Tab = N'ElementRuchuMagazynowego'
    BEGIN
        SELECT @CompID = [ID], @Col = [Kolumna] FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = N'AssemblyLines' AND [Nazwa] = @ColName;
        IF @CompID IS NOT NULL
        BEGIN
            IF COL_LENGTH(N'[dbo].[AssemblyLines]', @Col) IS NOT NULL
            BEGIN
                SET @Sql = N'ALTER TABLE [dbo].[AssemblyLines] DROP COLUMN ' + QUOTENAME(@Col);
                EXEC (@Sql);
            END
            DELETE FROM [dbo].[DedicatedColumnLimitations] WHERE [IDDedicatedColumn] = @CompID;
            DELETE FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @CompID;
        END
    END
END
DELETE FROM [dbo].[DedicatedColumnLimitations] WHERE [IDDedicatedColumn] = @ID;
DELETE FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @ID;
