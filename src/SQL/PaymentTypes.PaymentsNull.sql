SELECT CAST(NULL AS int) AS [IDPaymentType], CAST(N'' AS nvarchar(255)) AS [Name]
UNION ALL
SELECT [IDPaymentType], [Name] FROM [dbo].[PaymentTypes]
ORDER BY [Name]
