SELECT
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	COUNT(*) AS [Liczba pozycji],
	SUM(e.[Ilosc]) AS [Ilość],
	SUM(ROUND(e.[Ilosc] * e.[CenaJednostkowa], 2)) AS [Wartość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @ID
GROUP BY g.[Nazwa]
ORDER BY [Grupa towarów]
