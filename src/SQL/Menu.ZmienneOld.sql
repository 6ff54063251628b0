-- Variables of the main window's menu entries (database without the IDDocumentType column).
SELECT [IDMenu], [Zmienna] FROM [dbo].[Menu]
WHERE [Klasa] = N'frmMain' AND ISNULL([Zmienna], N'') <> N''
