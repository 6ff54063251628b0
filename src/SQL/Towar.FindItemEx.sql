SELECT ISNULL((SELECT TOP 1 t.[IDTowaru] FROM [dbo].[Towar] t
    LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
    WHERE t.[IDMagazynu] = @WarehouseID
      AND (@Name IS NULL OR t.[Nazwa] = @Name)
      AND (@Barcode IS NULL OR t.[KodKreskowy] = @Barcode)
      AND (@Unit IS NULL OR j.[Nazwa] = @Unit)
      AND (@IsProduct IS NULL OR ISNULL(t.[Produkt], 0) = @IsProduct)
      AND (@IsService IS NULL OR (CASE WHEN ISNULL(t.[Usluga], 0) <> 0 THEN 1 ELSE 0 END) = @IsService)
    ORDER BY ISNULL(t.[Archiwalny], 0), t.[IDTowaru]), -1)
