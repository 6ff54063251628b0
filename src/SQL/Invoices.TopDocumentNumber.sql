-- Highest counter among invoice numbers matching the LIKE pattern (counter after @PatternIndex characters,
-- @PatternToEndLen characters after it); the invoice being renumbered is left out.
SELECT ISNULL(MAX(CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) AS int)), 0)
FROM [dbo].[Invoices]
WHERE [Number] LIKE @Pattern
  AND [IDInvoice] <> ISNULL(@ExcludeInvoiceID, -1)
  AND LEN([Number]) - @PatternToEndLen - @PatternIndex > 0
  AND SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) NOT LIKE N'%[^0-9]%'
