-- Insert held open for a while, so concurrent transactions meet its locks.
INSERT INTO [dbo].[Tests] ([Text], [Date]) VALUES (@Text, GETDATE());
WAITFOR DELAY '00:00:05';
