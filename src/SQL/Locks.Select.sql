SELECT l.[IDLock], u.[NazwaUzytkownika] AS [Użytkownik], l.[ComputerName] AS [Komputer], l.[LockType] AS [Rodzaj blokady],
       COALESCE(m.[NrDokumentu], CAST(l.[ID] AS nvarchar(20))) AS [Dokument], l.[Created] AS [Utworzono], l.[Refreshed] AS [Odświeżono]
FROM [dbo].[Locks] l
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = l.[IDUser]
LEFT JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = l.[ID]
