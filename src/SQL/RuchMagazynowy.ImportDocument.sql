UPDATE [dbo].[RuchMagazynowy]
SET [IDKontrahenta] = (SELECT TOP 1 k.[IDKontrahenta] FROM [dbo].[Kontrahent] k WHERE k.[Nazwa] = @Account ORDER BY k.[IDKontrahenta]),
    [NrDokumentu] = @Number, [Uwagi] = @Remarks, [TransportNumber] = @TransportNumber, [Data] = @Date,
    [IDRodzajuTransportu] = (SELECT TOP 1 t.[IDRodzajuTransportu] FROM [dbo].[RodzajTransportu] t WHERE t.[Nazwa] = @TransportType ORDER BY t.[IDRodzajuTransportu]),
    [IDGrupyKosztow] = (SELECT TOP 1 g.[IDGrupyKosztow] FROM [dbo].[GrupyKosztow] g WHERE g.[Nazwa] = @CostType ORDER BY g.[IDGrupyKosztow]),
    [IDPaymentType] = (SELECT TOP 1 p.[IDPaymentType] FROM [dbo].[PaymentTypes] p WHERE p.[Name] = @PaymentType ORDER BY p.[IDPaymentType]),
    [Zmodyfikowano] = GETDATE()
WHERE [IDRuchuMagazynowego] = @DocID
