SELECT a.[IDArchiveData], a.[Date] AS [Data archiwizacji], a.[DateTo] AS [Archiwum do dnia],
       u.[NazwaUzytkownika] AS [Użytkownik],
       (SELECT COUNT(*) FROM [dbo].[Archived_RuchMagazynowy] r WHERE r.[IDArchiveData] = a.[IDArchiveData]) AS [Dokumenty magazynowe],
       (SELECT COUNT(*) FROM [dbo].[Archived_Invoices] i WHERE i.[IDArchiveData] = a.[IDArchiveData]) AS [Faktury],
       (SELECT COUNT(*) FROM [dbo].[Archived_Orders] o WHERE o.[IDArchiveData] = a.[IDArchiveData]) AS [Zamówienia],
       a.[Remarks] AS [Uwagi]
FROM [dbo].[ArchiveData] a
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = a.[IDUser]
