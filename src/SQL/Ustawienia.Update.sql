-- Saves a setting; a setting not stored yet is added.
UPDATE [dbo].[Ustawienia] SET [Wartosc] = @Wartosc WHERE [Nazwa] = @Nazwa;
IF @@ROWCOUNT = 0
    INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (@Nazwa, @Wartosc);
