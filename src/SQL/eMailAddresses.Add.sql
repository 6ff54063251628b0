IF NOT EXISTS (SELECT 1 FROM [dbo].[eMailAddresses] WHERE [Address] = @Address)
    INSERT INTO [dbo].[eMailAddresses] ([Address]) VALUES (@Address);
