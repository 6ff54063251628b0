SELECT TOP 1 [IDSerialNumberDC] FROM [dbo].[SerialNumbersDC] WHERE [IDItem] = @ItemID AND [Number] = @SN
