INSERT INTO [dbo].[PaymentTypes] ([Name], [IsDefault], [Days], [IsCash]) VALUES (@Name, @IsDefault, ISNULL(@Days, 0), 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
