DELETE FROM [dbo].[SerialNumbers] WHERE [IDSerialNumber] = @IDSerialNumber
