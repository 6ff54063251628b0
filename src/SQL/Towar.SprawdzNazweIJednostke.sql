SELECT COUNT(*) FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[Nazwa] = @Nazwa AND j.[Nazwa] = @Jednostka AND t.[IDTowaru] <> @ExcludeID AND t.[IDMagazynu] = @IdMagazynu
