-- An item on documents is not removed; its own lines on opening balances (its opening stock, Towar.UtworzBO.sql) go with it.
IF EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
           WHERE e.[IDTowaru] = @IDTowaru AND m.[IDRodzajuRuchuMagazynowego] <> 12)
   OR EXISTS (SELECT 1 FROM [dbo].[InvoiceLines] WHERE [IDItem] = @IDTowaru)
   OR EXISTS (SELECT 1 FROM [dbo].[OrderLines] WHERE [IDItem] = @IDTowaru)
BEGIN
    RAISERROR (N'Towar jest używany na dokumentach.', 16, 1);
    RETURN;
END
DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @IDTowaru);
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @IDTowaru;
DECLARE @LibID int;
SELECT @LibID = [IDMaterialLibrary] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru;
DELETE FROM [dbo].[ItemPrices] WHERE [IDItem] = @IDTowaru;
DELETE FROM [dbo].[ItemComponents] WHERE [IDItem] = @IDTowaru OR [IDComponent] = @IDTowaru;
DELETE FROM [dbo].[DiscountItems] WHERE [IDItem] = @IDTowaru;
DELETE FROM [dbo].[PriceListItems] WHERE [IDItem] = @IDTowaru;
DELETE FROM [dbo].[LibReplacements] WHERE [IDItem] = @IDTowaru;
DELETE FROM [dbo].[ElementBiblioteki] WHERE [IDTowaru] = @IDTowaru;
IF @DeleteMaterialLibrary = 1 AND @LibID IS NOT NULL
BEGIN
    DELETE FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @LibID;
    DELETE FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @LibID;
END
DELETE FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru;
