IF @Value IS NULL OR @Value = ''
    SELECT NULL;
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[RodzajTransportu] WHERE [Nazwa] = @Value)
        INSERT INTO [dbo].[RodzajTransportu] ([Nazwa]) VALUES (@Value);
    SELECT TOP 1 [IDRodzajuTransportu] FROM [dbo].[RodzajTransportu] WHERE [Nazwa] = @Value ORDER BY [IDRodzajuTransportu];
END
