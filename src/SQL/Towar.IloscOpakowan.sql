SELECT ISNULL((SELECT [dbo].[IloscTowaru](t.[IDOpakowania], NULL, NULL, NULL) FROM [dbo].[Towar] t WHERE t.[IDTowaru] = @IDTowaru AND t.[IDOpakowania] IS NOT NULL), -1)
