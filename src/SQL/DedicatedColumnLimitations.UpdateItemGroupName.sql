UPDATE [dbo].[DedicatedColumnLimitations] SET [ItemGroupName] = @NewValue WHERE [ItemGroupName] = @OldValue;
