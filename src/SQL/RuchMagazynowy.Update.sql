UPDATE [dbo].[RuchMagazynowy]
SET [Data] = @Date, [Uwagi] = @Comment, [NrDokumentu] = @Name, [IDKontrahenta] = @ContractorID,
    [IDModifyingUser] = @UserID, [IDGrupyKosztow] = @IDGrupyKosztow, [IDRodzajuTransportu] = @IDRodzajuTransportu,
    [IDCompany] = @CompanyID, [IDPaymentType] = @PaymentTypeID, [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @DocumentID
