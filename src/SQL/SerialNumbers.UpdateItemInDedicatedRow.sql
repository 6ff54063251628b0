UPDATE [dbo].[SerialNumbersDC] SET [IDItem] = @ItemID WHERE [IDSerialNumberDC] = @ID
