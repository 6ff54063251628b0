UPDATE [dbo].[Towar] SET [DomyslnaMarza] = CASE WHEN ISNULL([CenaZakupu], 0) = 0 THEN 0 ELSE ([CenaSprzedazy] - [CenaZakupu]) * 100 / [CenaZakupu] END
WHERE [IDTowaru] = @ID
