SELECT MIN(s.[IDSerialNumber]) AS [ID], s.[Number] AS [number] FROM [dbo].[SerialNumbers] s GROUP BY s.[Number]
