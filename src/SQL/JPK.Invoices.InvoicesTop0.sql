-- The invoice columns offered for the JPK field mapping (no rows).
SELECT TOP 0 * FROM [dbo].[Invoices]
