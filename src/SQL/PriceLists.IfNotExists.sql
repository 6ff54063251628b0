-- Import: the ID of the price list of the given name, entered first when missing (net sale prices in
-- the default currency; empty value: none).
IF ISNULL(LTRIM(RTRIM(@Value)), N'') = N''
    SELECT CAST(NULL AS int)
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[PriceLists] WHERE [Name] = @Value)
        INSERT INTO [dbo].[PriceLists] ([Name], [IDCurrency], [IsNet], [PricesType])
        VALUES (@Value, (SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N'DefaultCurrency'), 1, 0);
    SELECT TOP 1 [IDPriceList] FROM [dbo].[PriceLists] WHERE [Name] = @Value ORDER BY [IDPriceList]
END
