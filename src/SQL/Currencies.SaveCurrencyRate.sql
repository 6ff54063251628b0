IF ISNULL(@ID, 0) <= 0
BEGIN
    INSERT INTO [dbo].[CurrencyRates] ([Date], [Rate], [IDSrcCurrency], [IDDstCurrency]) VALUES (@Date, @Rate, @SrcCurrID, @DstCurrID);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
ELSE
BEGIN
    UPDATE [dbo].[CurrencyRates] SET [Date] = @Date, [Rate] = @Rate, [IDSrcCurrency] = @SrcCurrID, [IDDstCurrency] = @DstCurrID WHERE [IDCurrencyRate] = @ID;
    SELECT @ID;
END
