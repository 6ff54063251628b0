SELECT ISNULL((SELECT [StanMaksymalny] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru), -1)
