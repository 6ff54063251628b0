-- Base currency prices of the invoice lines in documents using the rate follow the changed rate
-- (Rate = units of the source currency for one unit of the destination currency).
DECLARE @Rate decimal(18,4), @Src int, @Dst int, @Def int;
SELECT @Rate = [Rate], @Src = [IDSrcCurrency], @Dst = [IDDstCurrency] FROM [dbo].[CurrencyRates] WHERE [IDCurrencyRate] = @RateID;
SELECT @Def = CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N'DefaultCurrency';
IF ISNULL(@Rate, 0) <> 0
    UPDATE l SET l.[PriceNet] = ROUND(l.[ForeignCurrencyPriceNet] * CASE WHEN @Src = ISNULL(@Def, 1) THEN @Rate ELSE 1 / @Rate END, 2),
                 l.[PriceGross] = ROUND(l.[ForeignCurrencyPriceGross] * CASE WHEN @Src = ISNULL(@Def, 1) THEN @Rate ELSE 1 / @Rate END, 2)
    FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
    WHERE i.[IDCurrencyRate] = @RateID
