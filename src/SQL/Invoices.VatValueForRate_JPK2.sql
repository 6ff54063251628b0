SELECT CAST(ROUND(ISNULL(SUM([dbo].[InvoiceVATValueForIDVat](@InvoiceID, v.[IDVatRate], CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE 1 END)), 0), @precyzja) AS decimal(18,4))
FROM [dbo].[VatRates] v
WHERE v.[Rate] = @Rate AND (@OptionFlag IS NULL OR ISNULL(v.[Options], 0) = @OptionFlag)
  AND v.[IDVatRate] IN (SELECT l.[IDVat] FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvoiceID)
