SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DedicatedColumnLimitations] WHERE [ItemGroupName] = @Nazwa) THEN 1 ELSE 0 END;
