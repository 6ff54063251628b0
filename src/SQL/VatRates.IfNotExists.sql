-- Import: the ID of the VAT rate with the given name (or rate, e.g. "23" for 23%), entered first when missing.
IF ISNULL(LTRIM(RTRIM(@Value)), N'') = N''
    SELECT CAST(NULL AS int)
ELSE
BEGIN
    DECLARE @Name nvarchar(50) = LTRIM(RTRIM(@Value));
    IF NOT EXISTS (SELECT 1 FROM [dbo].[VatRates] WHERE [Name] = @Name OR [Name] = @Name + N'%')
    BEGIN
        IF ISNUMERIC(REPLACE(@Name, N'%', N'')) = 1
            INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options])
            VALUES (REPLACE(@Name, N'%', N'') + N'%', N'', CAST(REPLACE(REPLACE(@Name, N'%', N''), N',', N'.') AS decimal(18,4)), 0, 0);
        ELSE
            INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (@Name, N'', 0, 0, 0);
    END
    SELECT TOP 1 [IDVatRate] FROM [dbo].[VatRates] WHERE [Name] = @Name OR [Name] = @Name + N'%' ORDER BY [IDVatRate]
END
