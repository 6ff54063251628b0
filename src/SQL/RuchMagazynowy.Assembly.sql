SELECT m.[IDRuchuMagazynowego], m.[StartTime], m.[EndTime], m.[StateID], m.[IDAssembly], m.[IsTwoStepAssembly], m.[IsFinished]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRuchuMagazynowego] = @DocumentID
