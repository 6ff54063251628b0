SELECT DISTINCT i.[Number] FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice] WHERE l.[IDDiscount] = @DiscountID
UNION
SELECT DISTINCT o.[Number] FROM [dbo].[OrderLines] l JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder] WHERE l.[IDDiscount] = @DiscountID
UNION
SELECT DISTINCT m.[NrDokumentu] FROM [dbo].[RentalDocumentLines] rl
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = rl.[IDRelatedDocumentLine]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE rl.[IDDiscount] = @DiscountID
