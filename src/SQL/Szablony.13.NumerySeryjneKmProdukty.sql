SELECT
	sn.[IDSerialNumber] AS [ID],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	sn.[Number] AS [Numer seryjny]
FROM [dbo].[SerialNumbers] sn
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = sn.[IDElementuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND ISNULL(e.[Flags], 0) & 1 <> 0
ORDER BY t.[Nazwa], sn.[Number]
