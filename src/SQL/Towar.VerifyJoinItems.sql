SELECT COUNT(DISTINCT ISNULL(CAST([@Column] AS nvarchar(4000)), N'')) FROM [dbo].[Towar] WHERE [IDTowaru] IN (@Items)
