-- 1 when the user belongs to the administrator role (ID 1), otherwise 0.
SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Uzytkownik] WHERE [IDUzytkownika] = @IdUzytkownika AND [IDRoli] = 1)
            THEN 1 ELSE 0 END
