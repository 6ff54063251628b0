SELECT CAST([NrDokumentu] AS nvarchar(255)) AS [Number] FROM [dbo].[RuchMagazynowy] WHERE [IDCompany] = @ID
UNION SELECT CAST([Number] AS nvarchar(255)) FROM [dbo].[Invoices] WHERE [IDCompany] = @ID
UNION SELECT CAST([Number] AS nvarchar(255)) FROM [dbo].[Orders] WHERE [IDCompany] = @ID
