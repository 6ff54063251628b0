SELECT
	r.[NrDokumentu] AS [Numer wypożyczenia],
	rd.[DateFrom] AS [Data od],
	rd.[DateTo] AS [Data do]
FROM [dbo].[DocumentRelations] dr
JOIN [dbo].[RentalDocuments] rd ON rd.[IDRentalDocument] = dr.[ID2]
LEFT JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = rd.[IDRuchuMagazynowego]
WHERE dr.[ID1] = @ID
ORDER BY rd.[DateFrom]
