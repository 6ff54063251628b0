UPDATE [dbo].[RuchMagazynowy] SET [Data] = @Date, [Zmodyfikowano] = GETDATE() WHERE [IDRuchuMagazynowego] = @DocumentID
