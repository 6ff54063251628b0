SELECT [IDRuchuMagazynowego] AS [ID], [IDRodzajuRuchuMagazynowego] AS [DocTypeID] FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Nr
UNION ALL
SELECT [IDInvoice] AS [ID], [IDInvoiceType] AS [DocTypeID] FROM [dbo].[Invoices] WHERE [Number] = @Nr
UNION ALL
SELECT [IDOrder] AS [ID], [IDOrderType] AS [DocTypeID] FROM [dbo].[Orders] WHERE [Number] = @Nr
