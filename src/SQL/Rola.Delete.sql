-- A role still assigned to a user cannot be removed.
IF EXISTS (SELECT 1 FROM [dbo].[Uzytkownik] WHERE [IDRoli] = @IDRoli)
BEGIN
    RAISERROR(N'Rola jest przypisana do użytkowników.', 16, 1);
    RETURN;
END

DELETE FROM [dbo].[FormPermissions] WHERE [RoleID] = @IDRoli;
DELETE FROM [dbo].[UprawnienieRoli] WHERE [IDRoli] = @IDRoli;
DELETE FROM [dbo].[Rola] WHERE [IDRoli] = @IDRoli;
