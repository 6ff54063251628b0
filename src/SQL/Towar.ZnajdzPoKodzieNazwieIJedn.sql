SELECT ISNULL((SELECT TOP 1 [IDTowaru] FROM [dbo].[Towar]
    WHERE [IDMagazynu] = @IDMagazynu AND [Nazwa] = @Nazwa AND [IDJednostkiMiary] = @IDJednostki AND (@Kod IS NULL OR ISNULL([KodKreskowy], '') = @Kod)
    ORDER BY ISNULL([Archiwalny], 0), [IDTowaru]), 0)
