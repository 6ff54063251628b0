-- Net value of the invoice's lines in VAT rates of the given rate and option (JPK), rounded to @precyzja.
SELECT CAST(ROUND(ISNULL(SUM([dbo].[InvoiceNetValueForIDVat](@InvoiceID, v.[IDVatRate], CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE 1 END)), 0), @precyzja) AS decimal(18,4))
FROM [dbo].[VatRates] v
WHERE v.[Rate] = @Rate AND (@OptionFlag IS NULL OR ISNULL(v.[Options], 0) = @OptionFlag)
  AND v.[IDVatRate] IN (SELECT l.[IDVat] FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvoiceID)
