UPDATE [dbo].[VatRates] SET [IsDefault] = 0
