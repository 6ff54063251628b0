UPDATE [dbo].[ActivationData] SET [Data] = @Data WHERE [Licence] = @Licence;
IF @@ROWCOUNT = 0
    INSERT INTO [dbo].[ActivationData] ([Licence], [Data]) VALUES (@Licence, @Data);
