-- 1 when no user has this login yet.
SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Uzytkownik] WHERE [Login] = @Login) THEN 0 ELSE 1 END
