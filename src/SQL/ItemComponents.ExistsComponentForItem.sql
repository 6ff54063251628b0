SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ItemComponents] WHERE [IDItem] = @ItemID AND [IDComponent] = @ComponentID AND [IDItemComponent] <> @ElementID) THEN 1 ELSE 0 END
