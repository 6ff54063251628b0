UPDATE [dbo].[AktywnaLicencja] SET [Data] = GETDATE() WHERE [IDPolaczenia] = @IDPolaczenia
