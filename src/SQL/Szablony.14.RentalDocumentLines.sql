SELECT
	CAST(ROW_NUMBER() OVER (ORDER BY x.[IDElementu]) AS int) AS [Nr],
	x.[IDTowaru], x.[Nazwa towaru], x.[Kod kreskowy], x.[Grupa towarów], x.[Jednostka miary], x.[Numer serii], x.[Uwagi], x.[Ilość],
	x.[Cena netto], x.[Cena brutto], CASE WHEN @IsPricesModeNetto = 1 THEN x.[Cena netto] ELSE x.[Cena brutto] END AS [Cena],
	x.[Kaucja netto], x.[Kaucja brutto], CASE WHEN @IsPricesModeNetto = 1 THEN x.[Kaucja netto] ELSE x.[Kaucja brutto] END AS [Kaucja],
	x.[Stawka VAT], x.[Jedn. rozliczeniowa], x.[Ilość jedn. rozliczeniowych],
	ROUND(x.[Cena netto] * x.[Ilość] * x.[Ilość jedn. rozliczeniowych], 2) AS [Koszt wypożyczenia netto],
	ROUND(x.[Cena brutto] * x.[Ilość] * x.[Ilość jedn. rozliczeniowych], 2) AS [Koszt wypożyczenia brutto],
	ROUND(CASE WHEN @IsPricesModeNetto = 1 THEN x.[Cena netto] ELSE x.[Cena brutto] END * x.[Ilość] * x.[Ilość jedn. rozliczeniowych], 2) AS [Koszt wypożyczenia]
FROM (
	SELECT e.[IDElementuRuchuMagazynowego] AS [IDElementu], e.[IDTowaru], t.[Nazwa] AS [Nazwa towaru],
		ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy], ISNULL(g.[Nazwa], N'') AS [Grupa towarów], ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
		ISNULL(e.[NumerSerii], N'') AS [Numer serii], ISNULL(e.[Uwagi], N'') AS [Uwagi], ISNULL(e.[Ilosc], 0) AS [Ilość],
		ISNULL(l.[PriceNet], 0) AS [Cena netto], ISNULL(l.[PriceGross], 0) AS [Cena brutto],
		ISNULL(l.[DepositNet], 0) AS [Kaucja netto], ISNULL(l.[DepositGross], 0) AS [Kaucja brutto],
		ISNULL(v.[Name], N'') AS [Stawka VAT], ISNULL(ru.[Name], N'') AS [Jedn. rozliczeniowa],
		CAST(CASE WHEN ISNULL(ru.[Minutes], 0) <= 0 OR rd.[DateFrom] IS NULL THEN 1
			ELSE CEILING(DATEDIFF(minute, rd.[DateFrom], ISNULL(rd.[DateTo], GETDATE())) / CAST(ru.[Minutes] AS decimal(18,4))) END AS decimal(18,4)) AS [Ilość jedn. rozliczeniowych]
	FROM [dbo].[ElementRuchuMagazynowego] e
	JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
	LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = e.[IDRuchuMagazynowego]
	LEFT JOIN [dbo].[RentalDocumentLines] l ON l.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
	LEFT JOIN [dbo].[RentalUnits] ru ON ru.[IDRentalUnit] = l.[IDRentalUnit]
	LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
	LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
	LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
	WHERE e.[IDRuchuMagazynowego] = @ID
) x
