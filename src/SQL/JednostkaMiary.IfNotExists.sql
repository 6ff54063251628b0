IF @Value IS NULL OR @Value = ''
    SELECT ISNULL((SELECT TOP 1 [IDJednostkiMiary] FROM [dbo].[JednostkaMiary] ORDER BY [CzyDomyslna] DESC, [IDJednostkiMiary]), -1);
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[JednostkaMiary] WHERE [Nazwa] = @Value)
        INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (@Value, 0);
    SELECT TOP 1 [IDJednostkiMiary] FROM [dbo].[JednostkaMiary] WHERE [Nazwa] = @Value ORDER BY [IDJednostkiMiary];
END
