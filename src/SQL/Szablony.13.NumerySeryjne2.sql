SELECT
	sn.[IDSerialNumber] AS 'ID',
	t.[Nazwa] AS 'Nazwa towaru',
	ISNULL(t.[KodKreskowy], N'') AS 'Kod kreskowy',
	sn.[NumerSerii] AS 'Numer seryjny'
FROM [dbo].[SerialNumbers] sn
JOIN [dbo].[Towar] t ON t.[IDTowaru] = sn.[IDTowaru]
WHERE sn.[IDSerialNumber] IN (@WHERE_ID)
