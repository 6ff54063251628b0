SELECT [IDeMailAddress], [Address] AS [Adres e-mail] FROM [dbo].[eMailAddresses]
