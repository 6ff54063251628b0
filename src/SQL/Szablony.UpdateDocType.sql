UPDATE [dbo].[Szablony] SET [IDDocumentType] = @DocType WHERE [IDSzablonu] = @IDSzablonu
