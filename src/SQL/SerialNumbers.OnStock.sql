SELECT s.[IDSerialNumber], s.[Number] AS [Numer seryjny] FROM [dbo].[SNStock]('9999-12-31') s WHERE s.[IDTowaru] = @IDTowaru AND s.[Cnt] > 0
