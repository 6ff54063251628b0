-- Shortcuts in force: types Active (1) and ActiveEvenIfNotVisible (3); the main window's entries without
-- a stored type count as Active.
SELECT [Skrot] AS [skrot], [Zmienna] AS [zmienna]
FROM [dbo].[Menu]
WHERE [Skrot] > 0
  AND ISNULL([TypSkrotu], CASE WHEN [Zmienna] LIKE N'%.Visible' OR [Zmienna] LIKE N'EVENT.%' THEN 1 ELSE 0 END) IN (1, 3)
