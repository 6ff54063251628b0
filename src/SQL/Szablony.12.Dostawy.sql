SELECT
	e.[IDElementuRuchuMagazynowego] AS [ID],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	r.[NrDokumentu] AS [Numer dokumentu],
	r.[Data] AS [Data dokumentu],
	ISNULL(e.[NumerSerii], N'') AS [Numer serii],
	e.[DataWaznosci] AS [Data ważności],
	e.[Ilosc] AS [Ilość],
	e.[CenaJednostkowa] AS [Cena jednostkowa]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDElementuRuchuMagazynowego] IN (@WHERE_ID)
ORDER BY t.[Nazwa]
