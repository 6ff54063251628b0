SELECT TOP 1 [LocationX], [LocationY], [Width], [Height]
FROM [dbo].[FormSettings]
WHERE [UserID] = @UserID AND [FormName] = @FormName
ORDER BY [IDFormSetting] DESC
