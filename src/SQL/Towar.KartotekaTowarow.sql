SELECT Towar.[IDTowaru], Towar.[Nazwa], Towar.[KodKreskowy] AS [Kod kreskowy], JednostkaMiary.[Nazwa] AS [Jednostka],
    GrupyTowarow.[Nazwa] AS [Grupa],
    CASE WHEN ISNULL(Towar.[Archiwalny], 0) = 1 THEN N'Archiwalny' WHEN ISNULL(Towar.[Usluga], 0) <> 0 THEN N'Usługa' WHEN ISNULL(Towar.[Produkt], 0) = 1 THEN N'Produkt' ELSE N'Towar' END AS [Status],
    [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan],
    [dbo].[ItemOnStockValue](Towar.[IDTowaru]) AS [Wartość],
    [dbo].[ItemReservedAmount](Towar.[IDTowaru], GETDATE(), NULL) AS [Zarezerwowano],
    [dbo].[ItemOrderedAmount](Towar.[IDTowaru], @IncludeProforma) AS [Zamówione],
    [dbo].[ItemOnStock](Towar.[IDTowaru]) - [dbo].[ItemOrderedAmount](Towar.[IDTowaru], @IncludeProforma) AS [Dostępne],
    Towar.[StanMinimalny] AS [Stan Minimalny], Towar.[StanMaksymalny] AS [Stan Maksymalny],
    Towar.[CenaZakupu] AS [Cena Zakupu], Towar.[DomyslnaMarza] AS [Domyślna marża],
    Towar.[CenaSprzedazy] AS [Cena sprzedaży netto],
    CAST(Towar.[CenaSprzedazy] * (100 + ISNULL(VatRates.[Rate], 0)) / 100 AS decimal(18,4)) AS [Cena sprzedaży brutto],
    VatRates.[Name] AS [Stawka VAT],
    (SELECT COUNT(*) FROM [dbo].[ItemComponents] c WHERE c.[IDItem] = Towar.[IDTowaru]) AS [Ilość składowych],
    Kontrahent.[Nazwa] AS [Domyślny dostawca],
    Towar.[RentPriceNet] AS [Domyślna cena netto wypożyczenia], Towar.[RentPriceGross] AS [Domyślna cena brutto wypożyczenia],
    Towar.[RentDepositNet] AS [Domyślna kaucja netto wypożyczenia], Towar.[RentDepositGross] AS [Domyślna kaucja brutto wypożyczenia],
    RentalUnits.[Name] AS [Domyślna jednostka wypożyczenia], Towar.[RentServiceName] AS [Nazwa usługi na fakturze],
    CAST(ISNULL(Towar.[UseSerialNumbers], 0) AS bit) AS [Obsługa numerów seryjnych],
    Towar.[Uwagi] @DEDICATED_Towar_ALL 
FROM [dbo].[Towar] Towar
LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] GrupyTowarow ON GrupyTowarow.[IDGrupyTowarow] = Towar.[IDGrupyTowarow]
LEFT JOIN [dbo].[VatRates] VatRates ON VatRates.[IDVatRate] = Towar.[IDVatRate]
LEFT JOIN [dbo].[Kontrahent] Kontrahent ON Kontrahent.[IDKontrahenta] = Towar.[IDDostawcy]
LEFT JOIN [dbo].[RentalUnits] RentalUnits ON RentalUnits.[IDRentalUnit] = Towar.[RentUnitID]
WHERE Towar.[IDMagazynu] = @IDMagazynu
