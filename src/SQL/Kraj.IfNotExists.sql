IF @Value IS NULL OR @Value = ''
    SELECT NULL;
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Kraj] WHERE [Nazwa] = @Value OR [Kod] = @Value)
        INSERT INTO [dbo].[Kraj] ([Nazwa], [Kod]) VALUES (@Value, LEFT(@Value, 2));
    SELECT TOP 1 [IDKraju] FROM [dbo].[Kraj] WHERE [Nazwa] = @Value OR [Kod] = @Value ORDER BY [IDKraju];
END
