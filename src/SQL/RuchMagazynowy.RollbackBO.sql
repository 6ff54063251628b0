UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 0, [AcceptedDate] = NULL, [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @OBID AND [IDMagazynu] = @MagID
