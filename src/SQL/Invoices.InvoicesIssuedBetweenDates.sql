-- Count of other invoices of the type and numbering series dated between the two dates.
SELECT COUNT(*) FROM [dbo].[Invoices]
WHERE [IDInvoice] <> @ID AND [IDInvoiceType] = @TypeID AND [Number] LIKE @Pattern
  AND [InvoiceDate] > @StartDate AND [InvoiceDate] < @EndDate
