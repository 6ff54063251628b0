SELECT [IDUzytkownika], [NazwaUzytkownika]
FROM [dbo].[Uzytkownik]
