-- Lines of the receipt @ID as the fiscal printer takes them: name, unit, quantity, VAT rate, gross unit price
-- before and after the line discount (the net discount per unit grossed up at the line's rate), that gross
-- discount per unit and the discount's name.
SELECT l.[IDInvoiceLine],
    COALESCE(NULLIF(l.[ItemName], N''), NULLIF(l.[Name], N''), t.[Nazwa]) AS [Nazwa],
    j.[Nazwa] AS [Jednostka],
    ISNULL(l.[Quantity], 0) AS [Quantity],
    ISNULL(l.[IDVat], -1) AS [IDVat],
    ISNULL(l.[PriceGross], 0) AS [PriceGrossBeforeDiscount],
    CAST(ISNULL(l.[PriceGross], 0) - ISNULL(l.[Discount], 0) * (100 + ISNULL(v.[Rate], 0)) / 100 AS decimal(18,4)) AS [PriceGrossDiscounted],
    CAST(ISNULL(l.[Discount], 0) * (100 + ISNULL(v.[Rate], 0)) / 100 AS decimal(18,4)) AS [Discount],
    d.[Name] AS [DiscountName]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
LEFT JOIN [dbo].[Discounts] d ON d.[IDDiscount] = l.[IDDiscount]
WHERE l.[IDInvoice] = @ID
ORDER BY l.[IDInvoiceLine]
