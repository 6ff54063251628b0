IF EXISTS (SELECT 1 FROM [dbo].[SerialNumbersDC] WHERE [IDItem] = @ItemID AND [Number] = @SN)
    UPDATE [dbo].[SerialNumbersDC] SET @DedicatedColumnsAndValues WHERE [IDItem] = @ItemID AND [Number] = @SN;
ELSE
    INSERT INTO [dbo].[SerialNumbersDC] ([IDItem], [Number], @DedicatedColumns) VALUES (@ItemID, @SN, @DedicatedValues)
