SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @IDTowaru
