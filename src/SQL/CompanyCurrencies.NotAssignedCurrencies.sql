-- Currencies not assigned to any company account.
SELECT c.[IDCurrency] FROM [dbo].[Currencies] c
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[CompanyCurrencies] cc WHERE cc.[IDCurrency] = c.[IDCurrency])
ORDER BY c.[IDCurrency]
