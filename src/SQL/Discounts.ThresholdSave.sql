IF EXISTS (SELECT 1 FROM [dbo].[DiscountThresholds] WHERE [IDDiscountThreshold] = @IDDiscountThreshold)
BEGIN
    UPDATE [dbo].[DiscountThresholds]
    SET [IDDiscount] = @IDDiscount, [DiscountValueType] = @DiscountValueType, [DiscountValue] = @DiscountValue,
        [ThresholdFloor] = @ThresholdFloor, [ThresholdCeil] = @ThresholdCeil
    WHERE [IDDiscountThreshold] = @IDDiscountThreshold;
    SELECT @IDDiscountThreshold;
END
ELSE
BEGIN
    INSERT INTO [dbo].[DiscountThresholds] ([IDDiscount], [DiscountValueType], [DiscountValue], [ThresholdFloor], [ThresholdCeil])
    VALUES (@IDDiscount, @DiscountValueType, @DiscountValue, @ThresholdFloor, @ThresholdCeil);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
