-- The exempt rate: marked with the Exempt option, else named "zw".
SELECT TOP 1 [IDVatRate] FROM [dbo].[VatRates]
WHERE ISNULL([Options], 0) = 1 OR [Name] IN (N'zw', N'ZW', N'zw.', N'ex')
ORDER BY CASE WHEN ISNULL([Options], 0) = 1 THEN 0 ELSE 1 END, [IDVatRate]
