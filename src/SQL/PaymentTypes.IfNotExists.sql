-- Import: the ID of the payment type of the given name, entered first when missing (empty value: none).
IF ISNULL(LTRIM(RTRIM(@Value)), N'') = N''
    SELECT CAST(NULL AS int)
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[PaymentTypes] WHERE [Name] = @Value)
        INSERT INTO [dbo].[PaymentTypes] ([Name], [IsDefault], [Days], [IsCash]) VALUES (@Value, 0, 0, 0);
    SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [Name] = @Value ORDER BY [IDPaymentType]
END
