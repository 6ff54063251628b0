SELECT
	sn.[IDSerialNumber] AS [ID],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	sn.[NumerSerii] AS [Numer seryjny]
FROM [dbo].[SerialNumbers] sn
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = sn.[IDElementuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE sn.[IDSerialNumber] IN (@WHERE_ID)
ORDER BY t.[Nazwa], sn.[NumerSerii]
