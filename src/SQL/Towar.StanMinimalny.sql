SELECT ISNULL((SELECT [StanMinimalny] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru), -1)
