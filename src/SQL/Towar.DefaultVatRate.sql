SELECT ISNULL((SELECT [IDVatRate] FROM [dbo].[Towar] WHERE [IDTowaru] = @ItemID), -1)
