IF @IsDefault = 1
    UPDATE [dbo].[DedicatedComboDict] SET [IsDefault] = 0 WHERE [Table] = @Table AND [ColumnName] = @ColName AND [IDDedicatedComboDict] <> @ID;
UPDATE [dbo].[DedicatedComboDict] SET [Wartosc] = @Val, [IsDefault] = @IsDefault WHERE [IDDedicatedComboDict] = @ID;
