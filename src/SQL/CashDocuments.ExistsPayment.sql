-- 1 when a bank payment with the same type, account, currency, amount, title and day is already entered.
IF EXISTS (SELECT 1 FROM [dbo].[CashDocuments]
           WHERE [IDType] = @Type AND ISNULL([IDAccount], -1) = ISNULL(@AccountID, -1)
             AND ISNULL([IDCurrency], -1) = ISNULL(@CurrencyID, ISNULL([IDCurrency], -1))
             AND [Amount] = @Amount AND ISNULL([Remarks], N'') = ISNULL(@Remarks, N'')
             AND CONVERT(varchar(10), [Date], 120) = CONVERT(varchar(10), @Date, 120)
             AND ([IDWarehouse] = @WarehouseID OR [IDWarehouse] IS NULL))
    SELECT 1
ELSE
    SELECT 0
