SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu], m.[Data] AS [DataMM], m.[Data] AS [DataWydaniaMM], m.[Data] AS [DataZdarzeniaGospodarczego]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRuchuMagazynowego] = @ID
