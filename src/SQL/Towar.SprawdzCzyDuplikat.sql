SELECT ISNULL((SELECT TOP 1 t.[IDTowaru] FROM [dbo].[Towar] t
    LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
    WHERE t.[IDMagazynu] = @IDMagazynu AND t.[IDTowaru] <> @ExcludeID AND t.[Nazwa] = @Nazwa
      AND ISNULL(t.[KodKreskowy], '') = ISNULL(@KodKreskowy, '') AND ISNULL(j.[Nazwa], '') = ISNULL(@Jednostka, '')), -1)
