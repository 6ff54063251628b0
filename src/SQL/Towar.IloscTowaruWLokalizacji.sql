SELECT CAST(ISNULL((SELECT SUM(e.[Ilosc] * m.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] e
                    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                    WHERE e.[IDTowaru] = @IDTowaru AND m.[IDMagazynu] = @IDMagazynu AND e.[IDWarehouseLocation] = @IDLokalizacji
                      AND m.[Data] <= @DataMax AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0), 0) AS decimal(18,4))
