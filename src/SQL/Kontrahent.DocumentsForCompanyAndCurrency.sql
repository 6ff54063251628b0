SELECT CAST([Number] AS nvarchar(255)) AS [NrDokumentu] FROM [dbo].[Invoices] WHERE [IDCompany] = @CompanyID AND [IDCurrency] = @CurrencyID
UNION SELECT [NrDokumentu] FROM [dbo].[RuchMagazynowy] WHERE [IDCompany] = @CompanyID AND [IDCurrency] = @CurrencyID
