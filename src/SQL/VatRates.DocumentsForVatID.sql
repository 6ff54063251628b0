-- Numbers of the documents using the VAT rate, comma separated (empty when none).
DECLARE @list nvarchar(max) = N'';
SELECT @list = @list + CASE WHEN @list = N'' THEN N'' ELSE N', ' END + ISNULL(Q.[Number], N'')
FROM (SELECT DISTINCT TOP 20 i.[Number] FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice] WHERE l.[IDVat] = @IDVat
      UNION SELECT DISTINCT TOP 20 o.[Number] FROM [dbo].[OrderLines] l JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder] WHERE l.[IDVat] = @IDVat) Q;
SELECT @list
