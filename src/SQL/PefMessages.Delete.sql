DELETE FROM [dbo].[PefMessages] WHERE [IDPefMessage] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Guid)
