DELETE FROM [dbo].[AktywnaLicencja]
