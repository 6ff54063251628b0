-- The base currency changes: documents and payments in the old base currency move to the new one.
UPDATE [dbo].[Invoices] SET [IDCurrency] = @NewCurrID WHERE [IDCurrency] = @OldCurrID OR [IDCurrency] IS NULL;
UPDATE [dbo].[Invoices] SET [IDVatCurrency] = @NewCurrID WHERE [IDVatCurrency] = @OldCurrID;
UPDATE [dbo].[Orders] SET [IDCurrency] = @NewCurrID WHERE [IDCurrency] = @OldCurrID OR [IDCurrency] IS NULL;
UPDATE [dbo].[RuchMagazynowy] SET [IDCurrency] = @NewCurrID WHERE [IDCurrency] = @OldCurrID;
UPDATE [dbo].[CashDocuments] SET [IDCurrency] = @NewCurrID WHERE [IDCurrency] = @OldCurrID OR [IDCurrency] IS NULL;
UPDATE [dbo].[PriceLists] SET [IDCurrency] = @NewCurrID WHERE [IDCurrency] = @OldCurrID
