-- Event log. The object labels @<Table> are replaced with translated text by the form; user, warehouse
-- and computer come from the entry's CONTEXT_INFO block. NULL filters are not applied.
SELECT x.[IDLog], x.[Data], x.[Użytkownik], x.[Magazyn], x.[Komputer], x.[Operacja], x.[Obiekt], x.[ID],
       x.[Parametr 1], x.[Parametr 2], x.[Parametr 3], x.[Parametr 4], x.[Parametr 5]
FROM (
    SELECT l.[IDLog], l.[Date] AS [Data],
           CAST(SUBSTRING(l.[ContextInfo], 1, 4) AS int) AS [IDUzytkownika],
           CAST(SUBSTRING(l.[ContextInfo], 5, 4) AS int) AS [IDMagazynu],
           u.[NazwaUzytkownika] AS [Użytkownik], mg.[Nazwa] AS [Magazyn],
           REPLACE(CAST(SUBSTRING(l.[ContextInfo], 13, 116) AS nvarchar(58)) COLLATE Latin1_General_BIN, NCHAR(0), N'') AS [Komputer],
           CASE l.[Operation] WHEN 0 THEN N'Utworzenie' WHEN 1 THEN N'Modyfikacja' WHEN 2 THEN N'Usunięcie'
                              WHEN 3 THEN N'Wyczyszczenie' ELSE N'Inna' END AS [Operacja],
           CASE l.[Table]
                WHEN N'Assembly' THEN @Assembly
                WHEN N'Biblioteka' THEN @Biblioteka
                WHEN N'Currencies' THEN @Currencies
                WHEN N'CurrencyRates' THEN @CurrencyRates
                WHEN N'DedicatedReports' THEN @DedicatedReports
                WHEN N'DiscountAccounts' THEN @DiscountAccounts
                WHEN N'DiscountItems' THEN @DiscountItems
                WHEN N'Discounts' THEN @Discounts
                WHEN N'DiscountThresholds' THEN @DiscountThresholds
                WHEN N'ElementBiblioteki' THEN @ElementBiblioteki
                WHEN N'ElementRuchuMagazynowego' THEN @ElementRuchuMagazynowego
                WHEN N'InvoiceLines' THEN @InvoiceLines
                WHEN N'Invoices' THEN @Invoices
                WHEN N'Kontrahent' THEN @Kontrahent
                WHEN N'Magazyn' THEN @Magazyn
                WHEN N'OrderLines' THEN @OrderLines
                WHEN N'Orders' THEN @Orders
                WHEN N'Rola' THEN @Rola
                WHEN N'RuchMagazynowy' THEN @RuchMagazynowy
                WHEN N'SerialNumbers' THEN @SerialNumbers
                WHEN N'Szablony' THEN @Szablony
                WHEN N'Towar' THEN @Towar
                WHEN N'Uzytkownik' THEN @Uzytkownik
                WHEN N'Logs' THEN @Logs
                WHEN N'CashDocuments' THEN @CashDocuments
                WHEN N'RentalDocumentLines' THEN @RentalDocumentLines
                WHEN N'RentalDocuments' THEN @RentalDocuments
                WHEN N'ReservationLines' THEN @ReservationLines
                WHEN N'Reservations' THEN @Reservations
                WHEN N'WeightDocumentLines' THEN @WeightDocumentLines
                WHEN N'WeightDocuments' THEN @WeightDocuments
                WHEN N'CustomDocumentLines' THEN @CustomDocumentLines
                WHEN N'CustomDocuments' THEN @CustomDocuments
                WHEN N'WarehouseLocations' THEN @WarehouseLocations
                ELSE l.[Table] END AS [Obiekt],
           l.[ParamID] AS [ID],
           l.[Param1] AS [Parametr 1], l.[Param2] AS [Parametr 2], l.[Param3] AS [Parametr 3], l.[Param4] AS [Parametr 4], l.[Param5] AS [Parametr 5]
    FROM [dbo].[Logs] l
    LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = CAST(SUBSTRING(l.[ContextInfo], 1, 4) AS int)
    LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = CAST(SUBSTRING(l.[ContextInfo], 5, 4) AS int)
    WHERE CAST(l.[Date] AS date) >= CAST(@DateFrom AS date) AND CAST(l.[Date] AS date) <= CAST(@DateTo AS date)
) x
WHERE (@UserID IS NULL OR x.[IDUzytkownika] = @UserID)
  AND (@WarehouseID IS NULL OR x.[IDMagazynu] = @WarehouseID)
  AND (@Operation IS NULL OR x.[Operacja] LIKE N'%' + @Operation + N'%')
  AND (@Object IS NULL OR x.[Obiekt] LIKE N'%' + @Object + N'%')
  AND (@Comp IS NULL OR x.[Komputer] LIKE N'%' + @Comp + N'%')
  AND (@ID IS NULL OR CAST(x.[ID] AS nvarchar(20)) = @ID)
