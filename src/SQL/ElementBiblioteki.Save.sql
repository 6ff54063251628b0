IF EXISTS (SELECT 1 FROM [dbo].[ElementBiblioteki] WHERE [IDElementuBiblioteki] = @ElementID)
BEGIN
    UPDATE [dbo].[ElementBiblioteki] SET [IDBiblioteki] = @LibID, [IDTowaru] = @ArticleID, [Ilosc] = @Amount, [Cena] = @Price
    WHERE [IDElementuBiblioteki] = @ElementID;
    SELECT @ElementID;
END
ELSE
BEGIN
    INSERT INTO [dbo].[ElementBiblioteki] ([IDBiblioteki], [IDTowaru], [Ilosc], [Cena]) VALUES (@LibID, @ArticleID, @Amount, @Price);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
