SELECT [IDOrderStatus], [Name] AS [Nazwa],
    CAST(ISNULL([UseOnZD], 0) AS bit) AS [ZD], CAST(ISNULL([UseOnZO], 0) AS bit) AS [ZO], CAST(ISNULL([UseOnOF], 0) AS bit) AS [OF],
    CAST(ISNULL([IsArchive], 0) AS bit) AS [Archiwalny]
FROM [dbo].[OrderStatus]
WHERE ISNULL([IsArchive], 0) = @IsArchive
