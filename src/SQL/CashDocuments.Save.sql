-- Inserts (@ID <= 0) or updates (in the warehouse it was made in) the payment document, then links it to the invoices listed under @GUID in
-- dbo.Parameters (IntParam = invoice, DecParam = amount). State 6: an invoice in another currency,
-- state 7: an invoice of another account.
IF @GUID IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Parameters] p JOIN [dbo].[Invoices] i ON i.[IDInvoice] = p.[IntParam]
                                 WHERE p.[GUID] = @GUID AND ISNULL(i.[IDCurrency], @DefCurrID) <> ISNULL(@CurrencyID, @DefCurrID))
BEGIN
    RAISERROR (N'Nie można przypisać waluty innej niż waluta spłacanej faktury.', 16, 6);
    RETURN;
END
IF @GUID IS NOT NULL AND @IDAccount IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Parameters] p JOIN [dbo].[Invoices] i ON i.[IDInvoice] = p.[IntParam]
                                 WHERE p.[GUID] = @GUID AND i.[IDAccount] IS NOT NULL AND i.[IDAccount] <> @IDAccount)
BEGIN
    RAISERROR (N'Nie można przypisać kontrahenta innego niż kontrahent spłacanej faktury.', 16, 7);
    RETURN;
END
IF ISNULL(@ID, 0) <= 0
BEGIN
    INSERT INTO [dbo].[CashDocuments] ([IDType], [DocType], [IDWarehouse], [IDUser], [Date], [Number], [Remarks], [Amount], [IDAccount], [IDCurrency], [IDCompany])
    VALUES (@DocType, @DocType, @WarehouseID, @UserID, @Date, @Number, @Remarks, @Amount, @IDAccount, ISNULL(@CurrencyID, @DefCurrID), @CompanyID);
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[CashDocuments] SET [IDType] = @DocType, [DocType] = @DocType, [Date] = @Date, [Number] = @Number,
        [Remarks] = @Remarks, [Amount] = @Amount, [IDAccount] = @IDAccount, [IDCurrency] = ISNULL(@CurrencyID, @DefCurrID), [IDCompany] = @CompanyID
    WHERE [IDCashDocument] = @ID;
DELETE FROM [dbo].[PaymentRelations] WHERE [IDCashDocument] = @ID;
IF @GUID IS NOT NULL
    INSERT INTO [dbo].[PaymentRelations] ([IDCashDocument], [IDInvoice], [Amount])
    SELECT @ID, p.[IntParam], p.[DecParam] FROM [dbo].[Parameters] p WHERE p.[GUID] = @GUID;
UPDATE [dbo].[CashDocuments] SET [IDInvoice] = (SELECT MIN(p.[IDInvoice]) FROM [dbo].[PaymentRelations] p WHERE p.[IDCashDocument] = @ID)
WHERE [IDCashDocument] = @ID
