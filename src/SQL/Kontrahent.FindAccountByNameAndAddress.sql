SELECT ISNULL((SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent]
    WHERE [Nazwa] = @AccountName AND ISNULL([UlicaLokal], '') = ISNULL(@StreetAddr, '') AND ISNULL([Miejscowosc], '') = ISNULL(@City, '')
      AND ISNULL([KodPocztowy], '') = ISNULL(@Code, '') AND ISNULL([CzyFirma], 0) = 0
    ORDER BY ISNULL([Archiwalny], 0), [IDKontrahenta]), 0)
