SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [IDMaterialLibrary] = @LibID AND [IDTowaru] <> @ItemID) THEN 1 ELSE 0 END;
