SELECT [Wartosc] FROM [dbo].[Ustawienia] WHERE [Nazwa] = @Nazwa
