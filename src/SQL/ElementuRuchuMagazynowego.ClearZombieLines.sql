DELETE FROM [dbo].[ElementRuchuMagazynowego]
WHERE [IDTowaru] IS NOT NULL AND NOT EXISTS (SELECT 1 FROM [dbo].[Towar] t WHERE t.[IDTowaru] = [ElementRuchuMagazynowego].[IDTowaru]);
SELECT @@ROWCOUNT
