DELETE FROM [dbo].[DedicatedReports] WHERE [IDDedicatedReport] = @ID OR [Name] = @Name;
