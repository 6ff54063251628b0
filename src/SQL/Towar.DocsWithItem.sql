SELECT DISTINCT r.[NrDokumentu] AS [Number]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDTowaru] = @ItemID
UNION
SELECT DISTINCT CAST(i.[Number] AS nvarchar(255)) FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice] WHERE l.[IDItem] = @ItemID
UNION
SELECT DISTINCT CAST(o.[Number] AS nvarchar(255)) FROM [dbo].[OrderLines] l JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder] WHERE l.[IDItem] = @ItemID
