SELECT CAST([dbo].[InvoiceNetValueForIDVat](@InvoiceID, @VatID, CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE 1 END) AS decimal(18,4))
