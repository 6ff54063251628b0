SELECT CAST(ISNULL(SUM(al.[Quantity] * al.[Price]), 0) AS decimal(18,4))
FROM [dbo].[AssemblyLines] al JOIN [dbo].[RuchMagazynowy] m ON m.[IDAssembly] = al.[IDAssembly]
WHERE m.[IDRuchuMagazynowego] = @ID AND (@Products IS NULL OR @Products = 1)
