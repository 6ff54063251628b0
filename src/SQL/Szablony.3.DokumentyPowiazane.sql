SELECT
	rr.[Nazwa] AS [Rodzaj dokumentu],
	r.[NrDokumentu] AS [Numer dokumentu],
	r.[Data] AS [Data dokumentu]
FROM [dbo].[DocumentRelations] dr
JOIN [dbo].[RuchMagazynowy] r ON (dr.[ID1] = @ID AND dr.[IDType1] = @TypeID AND r.[IDRuchuMagazynowego] = dr.[ID2])
	OR (dr.[ID2] = @ID AND dr.[IDType2] = @TypeID AND r.[IDRuchuMagazynowego] = dr.[ID1])
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
ORDER BY r.[Data]
