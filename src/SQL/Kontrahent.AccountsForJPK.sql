SELECT DISTINCT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[IDKraju]
FROM [dbo].[Kontrahent] k
JOIN [dbo].[Invoices] i ON i.[IDAccount] = k.[IDKontrahenta]
WHERE i.[IDWarehouse] IN (@MagIDs) AND i.[IssuedDate] >= @DateMin AND i.[IssuedDate] <= @DateMax
