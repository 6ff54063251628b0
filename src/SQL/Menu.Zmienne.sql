-- Variables of the main window's menu entries (entries of derived document types excluded).
SELECT [IDMenu], [Zmienna] FROM [dbo].[Menu]
WHERE [Klasa] = N'frmMain' AND [IDDocumentType] IS NULL AND ISNULL([Zmienna], N'') <> N''
