UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 1, [AcceptedDate] = GETDATE(), [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @OBID AND [IDMagazynu] = @MagID
