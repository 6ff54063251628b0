SELECT TOP 10 [NrDokumentu] FROM [dbo].[RuchMagazynowy]
WHERE [Data] > @Date AND [Operator] <> 0 AND (@MagID IS NULL OR [IDMagazynu] = @MagID)
ORDER BY [Data]
