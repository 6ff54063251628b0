DECLARE @CurrencyID int, @RateID int, @SrcID int, @DstID int;
SELECT TOP 1 @CurrencyID = [IDCurrency] FROM [dbo].[Currencies] WHERE [ShortName] = @Currency;
IF @CurrRate IS NOT NULL
BEGIN
    SELECT TOP 1 @SrcID = [IDCurrency] FROM [dbo].[Currencies] WHERE [ShortName] = @SrcCurrency;
    SELECT TOP 1 @DstID = [IDCurrency] FROM [dbo].[Currencies] WHERE [ShortName] = @DstCurrency;
    SELECT TOP 1 @RateID = [IDCurrencyRate] FROM [dbo].[CurrencyRates]
        WHERE [IDSrcCurrency] = @SrcID AND [IDDstCurrency] = @DstID AND [Rate] = @CurrRate
          AND ((@CurrRateDate IS NULL AND [Date] IS NULL) OR [Date] = @CurrRateDate);
    IF @RateID IS NULL AND @SrcID IS NOT NULL AND @DstID IS NOT NULL
    BEGIN
        INSERT INTO [dbo].[CurrencyRates] ([IDSrcCurrency], [IDDstCurrency], [Rate], [Date]) VALUES (@SrcID, @DstID, @CurrRate, @CurrRateDate);
        SET @RateID = SCOPE_IDENTITY();
    END
END
UPDATE [dbo].[Orders] SET
    [IDOrderStatus] = (SELECT TOP 1 [IDOrderStatus] FROM [dbo].[OrderStatus] WHERE [Name] = @OrderStatus),
    [IDAccount] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Account),
    [Number] = @Number,
    [Remarks] = @Remarks,
    [IDTransport] = (SELECT TOP 1 [IDRodzajuTransportu] FROM [dbo].[RodzajTransportu] WHERE [Nazwa] = @TransportType),
    [TransportNumber] = @TransportNumber,
    [IDCostType] = CASE WHEN @CostType IS NULL THEN NULL ELSE [IDCostType] END,
    [Date] = @Date,
    [IDPaymentType] = (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [Name] = @PaymentType),
    [IDCurrency] = ISNULL(@CurrencyID, [IDCurrency]),
    [IDCurrencyRate] = @RateID
WHERE [IDOrder] = @OrderID
