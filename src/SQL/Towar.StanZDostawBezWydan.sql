SELECT CAST(ISNULL((SELECT SUM(s.[ilosc]) FROM [dbo].[StanySzczegolowo](@DataMax) s
                    WHERE s.[IDTowaru] = @IDTowaru AND s.[IDMagazynu] = @IDMagazynu AND s.[ilosc] > 0), 0) AS decimal(18,4))
