-- One entry with the user, warehouse and computer read from its CONTEXT_INFO block (bytes 1-4 user,
-- 5-8 warehouse, 13-128 computer name).
SELECT l.[IDLog], l.[Date] AS [Data], ISNULL(u.[NazwaUzytkownika], N'') AS [Użytkownik], mg.[Nazwa] AS [Magazyn],
       REPLACE(CAST(SUBSTRING(l.[ContextInfo], 13, 116) AS nvarchar(58)) COLLATE Latin1_General_BIN, NCHAR(0), N'') AS [Komputer],
       l.[Table] AS [Tabela], l.[Operation] AS [Operacja], l.[ParamID] AS [ID],
       l.[Param1] AS [Parametr 1], l.[Param2] AS [Parametr 2], l.[Param3] AS [Parametr 3], l.[Param4] AS [Parametr 4], l.[Param5] AS [Parametr 5]
FROM [dbo].[Logs] l
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = CAST(SUBSTRING(l.[ContextInfo], 1, 4) AS int)
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = CAST(SUBSTRING(l.[ContextInfo], 5, 4) AS int)
WHERE l.[IDLog] = @ID
