-- 1 when no user has this name yet.
SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Uzytkownik] WHERE [NazwaUzytkownika] = @Name) THEN 0 ELSE 1 END
