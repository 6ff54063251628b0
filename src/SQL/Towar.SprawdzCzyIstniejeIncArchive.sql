SELECT ISNULL((SELECT TOP 1 d.[IDTowaru] FROM [dbo].[Towar] s
    JOIN [dbo].[Towar] d ON d.[Nazwa] = s.[Nazwa] AND ISNULL(d.[KodKreskowy], '') = ISNULL(s.[KodKreskowy], '') AND d.[IDJednostkiMiary] = s.[IDJednostkiMiary]
    WHERE s.[IDTowaru] = @IDStaregoTowaru AND d.[IDMagazynu] = @IDMagazynuDocelowego
    ORDER BY ISNULL(d.[Archiwalny], 0), d.[IDTowaru]), 0)
