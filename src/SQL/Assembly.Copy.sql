DECLARE @NewID int;
INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Uwagi], [Operator], [StateID],
    [IsTwoStepAssembly], [IsFinished], [IDCompany], [Utworzono], [Zmodyfikowano])
SELECT @DocumentType, s.[IDMagazynu], @UserID, GETDATE(), @DocumentNumber, s.[Uwagi], s.[Operator], s.[StateID], s.[IsTwoStepAssembly], 0, s.[IDCompany], GETDATE(), GETDATE()
FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = @SrcDocID;
SET @NewID = CAST(SCOPE_IDENTITY() AS int);
INSERT INTO [dbo].[Assembly] ([DocumentID], [DocumentNumber], [DocumentType], [Flags], [SrcDocID]) VALUES (@NewID, @DocumentNumber, CAST(@DocumentType AS nvarchar(20)), @Flags, @SrcDocID);
UPDATE [dbo].[RuchMagazynowy] SET [IDAssembly] = CAST(SCOPE_IDENTITY() AS int) WHERE [IDRuchuMagazynowego] = @NewID;
SELECT @NewID
