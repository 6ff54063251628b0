SELECT
	CAST(ROW_NUMBER() OVER (ORDER BY e.[IDElementuRuchuMagazynowego], sn.[IDSerialNumber]) AS int) AS [Nr],
	e.[IDTowaru] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	sn.[NumerSerii] AS [Numer seryjny],
	ISNULL(sn.[Ilosc], 1) AS [Ilość],
	CASE WHEN @IsPricesModeNetto = 1 THEN ISNULL(l.[DepositNet], 0) ELSE ISNULL(l.[DepositGross], 0) END AS [Kaucja]
FROM [dbo].[SerialNumbers] sn
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = sn.[IDElementuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[RentalDocumentLines] l ON l.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @ID
