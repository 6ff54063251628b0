UPDATE [dbo].[RuchMagazynowy]
SET [StartTime] = @StartTime, [EndTime] = @EndTime, [StateID] = @StateID, [IDModifyingUser] = @UserID, [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @DocumentID
