DELETE FROM [dbo].[AccountTemplatesSettings] WHERE [IDAccount] = @AccountID;
