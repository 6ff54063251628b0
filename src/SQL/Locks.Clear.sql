DELETE FROM [dbo].[Locks] WHERE [Refreshed] IS NULL OR [Refreshed] < DATEADD(minute, -@Delay, GETDATE())
