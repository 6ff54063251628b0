SELECT ISNULL(MAX(CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) AS int)), 0)
FROM [dbo].[Invoices]
WHERE [Number] LIKE @Pattern
  AND [IDInvoiceType] IN (-17, -18)
  AND LEN([Number]) - @PatternToEndLen - @PatternIndex > 0
  AND SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) NOT LIKE N'%[^0-9]%'
