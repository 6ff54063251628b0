SELECT [IDUzytkownika], [NazwaUzytkownika]
FROM [dbo].[Uzytkownik]
ORDER BY [NazwaUzytkownika]
