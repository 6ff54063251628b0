SELECT CAST(ISNULL([dbo].[IloscTowaru](@ItemID, '1900-01-01', m.[Data], m.[IDMagazynu]), 0)
     - ISNULL((SELECT SUM(al.[Quantity]) FROM [dbo].[AssemblyLines] al WHERE al.[IDAssembly] = m.[IDAssembly] AND al.[IDItem] = @ItemID AND al.[IDAssemblyLine] <> ISNULL(@ExcludedElementID, -1)), 0) AS decimal(18,4))
FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = @DocID
