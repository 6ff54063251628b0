DELETE FROM [dbo].[VatRates] WHERE [IDVatRate] = @IDVatRate
  AND NOT EXISTS (SELECT 1 FROM [dbo].[InvoiceLines] WHERE [IDVat] = @IDVatRate)
  AND NOT EXISTS (SELECT 1 FROM [dbo].[OrderLines] WHERE [IDVat] = @IDVatRate)
  AND NOT EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [IDVatRate] = @IDVatRate);
IF @@ROWCOUNT = 0
    RAISERROR (N'Stawka VAT jest używana.', 16, 1)
