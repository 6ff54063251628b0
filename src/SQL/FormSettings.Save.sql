UPDATE [dbo].[FormSettings] SET [LocationX] = @LocationX, [LocationY] = @LocationY, [Width] = @Width, [Height] = @Height
WHERE [UserID] = @UserID AND [FormName] = @FormName;
IF @@ROWCOUNT = 0
    INSERT INTO [dbo].[FormSettings] ([UserID], [FormName], [LocationX], [LocationY], [Width], [Height])
    VALUES (@UserID, @FormName, @LocationX, @LocationY, @Width, @Height);
