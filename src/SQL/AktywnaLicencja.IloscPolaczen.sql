-- Seats in use: connections that confirmed their licence (every minute) within the last 15 minutes.
SELECT COUNT(*) FROM [dbo].[AktywnaLicencja] WHERE [Data] >= DATEADD(minute, -15, GETDATE())
