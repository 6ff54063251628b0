-- Rates entered more than once for the same currency pair and day: the oldest entry is kept, documents
-- move to it and the others are removed. Returns how many rates were merged away.
DECLARE @Map TABLE ([DupID] int, [KeepID] int);
INSERT INTO @Map ([DupID], [KeepID])
SELECT r.[IDCurrencyRate],
    (SELECT MIN(k.[IDCurrencyRate]) FROM [dbo].[CurrencyRates] k
     WHERE k.[IDSrcCurrency] = r.[IDSrcCurrency] AND k.[IDDstCurrency] = r.[IDDstCurrency]
       AND CONVERT(varchar(10), k.[Date], 120) = CONVERT(varchar(10), r.[Date], 120))
FROM [dbo].[CurrencyRates] r;
DELETE FROM @Map WHERE [DupID] = [KeepID];
UPDATE i SET i.[IDCurrencyRate] = m.[KeepID] FROM [dbo].[Invoices] i JOIN @Map m ON m.[DupID] = i.[IDCurrencyRate];
UPDATE i SET i.[IDVatCurrencyRate] = m.[KeepID] FROM [dbo].[Invoices] i JOIN @Map m ON m.[DupID] = i.[IDVatCurrencyRate];
UPDATE o SET o.[IDCurrencyRate] = m.[KeepID] FROM [dbo].[Orders] o JOIN @Map m ON m.[DupID] = o.[IDCurrencyRate];
UPDATE d SET d.[IDCurrencyRate] = m.[KeepID] FROM [dbo].[RuchMagazynowy] d JOIN @Map m ON m.[DupID] = d.[IDCurrencyRate];
DELETE FROM [dbo].[CurrencyRates] WHERE [IDCurrencyRate] IN (SELECT [DupID] FROM @Map);
SELECT COUNT(*) FROM @Map
