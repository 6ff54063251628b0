DECLARE @ID int;
SELECT TOP 1 @ID = [IDTowaru] FROM [dbo].[Towar] WHERE [IDMagazynu] = @WarehouseID AND [Nazwa] = @ItemName AND [Usluga] = 1 ORDER BY [IDTowaru];
IF @ID IS NULL
BEGIN
    INSERT INTO [dbo].[Towar] ([Nazwa], [IDMagazynu], [Usluga], [Archiwalny], [Produkt], [IDJednostkiMiary], [CenaZakupu], [CenaSprzedazy])
    VALUES (@ItemName, @WarehouseID, 1, 0, 0, (SELECT TOP 1 [IDJednostkiMiary] FROM [dbo].[JednostkaMiary] ORDER BY [CzyDomyslna] DESC, [IDJednostkiMiary]), 0, 0);
    SET @ID = SCOPE_IDENTITY();
END
SELECT @ID
