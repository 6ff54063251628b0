UPDATE [dbo].[Menu] SET [Skrot] = @Shortcut WHERE [Nazwa] = @Name
