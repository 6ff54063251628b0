SELECT ISNULL((SELECT TOP 1 d.[IDTowaru] FROM [dbo].[Towar] s
    JOIN [dbo].[Towar] d ON d.[Nazwa] = s.[Nazwa] AND ISNULL(d.[KodKreskowy], '') = ISNULL(s.[KodKreskowy], '') AND d.[IDJednostkiMiary] = s.[IDJednostkiMiary]
    WHERE s.[IDTowaru] = @IDStaregoTowaru AND d.[IDMagazynu] = @IDMagazynuDocelowego AND ISNULL(d.[Archiwalny], 0) = 0
    ORDER BY d.[IDTowaru]), 0)
