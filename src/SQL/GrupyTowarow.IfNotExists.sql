IF @Value IS NULL OR @Value = ''
    SELECT NULL;
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = @Value AND [IDMagazynu] = @IDMagazynu)
        INSERT INTO [dbo].[GrupyTowarow] ([Nazwa], [IDMagazynu]) VALUES (@Value, @IDMagazynu);
    SELECT TOP 1 [IDGrupyTowarow] FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = @Value AND [IDMagazynu] = @IDMagazynu ORDER BY [IDGrupyTowarow];
END
