SELECT MIN(s.[IDSerialNumber]) AS [IDSerialNumber], s.[Number] AS [Numer Seryjny] FROM [dbo].[SerialNumbers] s GROUP BY s.[Number]
