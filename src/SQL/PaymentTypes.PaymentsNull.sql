SELECT TOP 100 PERCENT [IDPaymentType], [Name] FROM (
SELECT CAST(NULL AS int) AS [IDPaymentType], CAST(N'' AS nvarchar(255)) AS [Name]
UNION ALL
SELECT [IDPaymentType], [Name] FROM [dbo].[PaymentTypes]
) p
ORDER BY [Name]
