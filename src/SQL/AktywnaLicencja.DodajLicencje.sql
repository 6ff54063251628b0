INSERT INTO [dbo].[AktywnaLicencja] ([IDPolaczenia], [NazwaKomputera], [IPKomputera], [IDUzytkownika], [NazwaUzytkownika], [Data])
VALUES (@IDPolaczenia, @NazwaKomputera, @IPKomputera, @IDUzytkownika, @NazwaUzytkownika, GETDATE());
