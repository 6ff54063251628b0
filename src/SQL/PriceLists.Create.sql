INSERT INTO [dbo].[PriceLists] ([Name], [IDCurrency], [IsNet], [IDUser], [PricesType]) VALUES (@Name, @IDCurrency, @IsNet, @IDUser, @Type);
SELECT CAST(SCOPE_IDENTITY() AS int);
