-- Frees this connection's seat, and the seats of connections silent for over 15 minutes.
DELETE FROM [dbo].[AktywnaLicencja]
WHERE [IDPolaczenia] = @IDPolaczenia OR [Data] IS NULL OR [Data] < DATEADD(minute, -15, GETDATE())
