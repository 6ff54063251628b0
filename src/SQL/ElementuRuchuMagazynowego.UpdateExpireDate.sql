UPDATE [dbo].[ElementRuchuMagazynowego] SET [DataWaznosci] = @ExpireDate, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @IDElementu
