SELECT CAST([dbo].[InvoiceGrossValueForIDVat](@InvoiceID, @VatID, 1) AS decimal(18,4))
