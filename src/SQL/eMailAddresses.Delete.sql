DELETE FROM [dbo].[eMailAddresses] WHERE [IDeMailAddress] = @ID;
