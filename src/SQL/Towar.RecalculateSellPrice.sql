UPDATE [dbo].[Towar] SET [CenaSprzedazy] = ISNULL([CenaZakupu], 0) * (100 + ISNULL([DomyslnaMarza], 0)) / 100
WHERE [IDTowaru] = @ID
