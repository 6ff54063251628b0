DECLARE @ItemID int, @UnitID int, @GroupID int, @VatID int;
SELECT TOP 1 @VatID = [IDVatRate] FROM [dbo].[VatRates] WHERE [Name] = @VatName;
IF @VatID IS NULL
    SELECT TOP 1 @VatID = [IDVatRate] FROM [dbo].[VatRates] WHERE [Rate] = @VatRate ORDER BY [IsDefault] DESC, [IDVatRate];
SELECT TOP 1 @ItemID = [IDTowaru] FROM [dbo].[Towar]
    WHERE [Nazwa] = @ItemName AND ISNULL([KodKreskowy], N'') = ISNULL(@ItemCode, N'') AND [IDMagazynu] = @WarehouseID;
IF @ItemID IS NULL
BEGIN
    SELECT TOP 1 @UnitID = [IDJednostkiMiary] FROM [dbo].[JednostkaMiary] WHERE [Nazwa] = @ItemUnit;
    IF @UnitID IS NULL AND @ItemUnit IS NOT NULL
    BEGIN
        INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (@ItemUnit, 0);
        SET @UnitID = SCOPE_IDENTITY();
    END
    IF @ItemGroup IS NOT NULL
    BEGIN
        SELECT TOP 1 @GroupID = [IDGrupyTowarow] FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = @ItemGroup AND [IDMagazynu] = @WarehouseID;
        IF @GroupID IS NULL
        BEGIN
            INSERT INTO [dbo].[GrupyTowarow] ([Nazwa], [IDMagazynu]) VALUES (@ItemGroup, @WarehouseID);
            SET @GroupID = SCOPE_IDENTITY();
        END
    END
    INSERT INTO [dbo].[Towar] ([Nazwa], [KodKreskowy], [IDJednostkiMiary], [IDGrupyTowarow], [IDMagazynu], [IDVatRate], [Archiwalny])
    VALUES (@ItemName, @ItemCode, @UnitID, @GroupID, @WarehouseID, @VatID, 0);
    SET @ItemID = SCOPE_IDENTITY();
END
INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [InitialQuantity], [PriceNet], [PriceGross],
    [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross], [Remarks], [Discount], [DisplayIndex], [Created], [Modified])
VALUES (@OrderID, @ItemID, @VatID, @UserID, @Quantity, @Quantity, @PriceNet, @PriceGross, @FCPriceNet, @FCPriceGross, @Remarks, @Discount,
    (SELECT ISNULL(MAX([DisplayIndex]), 0) + 1 FROM [dbo].[OrderLines] WHERE [IDOrder] = @OrderID), GETDATE(), GETDATE());
SELECT CAST(SCOPE_IDENTITY() AS int);
