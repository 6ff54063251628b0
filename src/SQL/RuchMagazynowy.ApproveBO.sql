UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 0, [Zmodyfikowano] = GETDATE()
WHERE [IDMagazynu] = @MagID AND [IDRodzajuRuchuMagazynowego] = 12 AND [IDRuchuMagazynowego] <> @OBID AND [Operator] = 1;
UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 1, [AcceptedDate] = GETDATE(), [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @OBID AND [IDMagazynu] = @MagID
