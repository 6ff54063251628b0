SELECT
	ROW_NUMBER() OVER (ORDER BY e.[IDElementuRuchuMagazynowego], sn.[IDSerialNumber]) AS [Nr],
	e.[IDTowaru] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	sn.[NumerSerii] AS [Numer seryjny],
	ISNULL(sn.[Ilosc], 1) AS [Ilość],
	e.[CenaJednostkowa] AS [Cena jednostkowa],
	ROUND(ISNULL(sn.[Ilosc], 1) * e.[CenaJednostkowa], 2) AS [Wartość]
FROM [dbo].[SerialNumbers] sn
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = sn.[IDElementuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @ID
Order by Nr
