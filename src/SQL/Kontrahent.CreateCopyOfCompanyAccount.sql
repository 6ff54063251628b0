INSERT INTO [dbo].[Kontrahent] ([IDPaymentType], [Nazwa], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [AdresWWW],
    [Email], [Telefon], [Fax], [OsobaKontaktowa], [IDKraju], [NrKonta], [SWIFT], [NazwaBanku], [Archiwalny], [CzyFirma], [CzyGlownaFirma], [NazwaKonta],
    [Odbiorca], [Dostawca], [Pracownik])
SELECT [IDPaymentType], [Nazwa], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [AdresWWW],
    [Email], [Telefon], [Fax], [OsobaKontaktowa], [IDKraju], NULL, NULL, NULL, 0, 1, 0, @AccountName, 0, 0, 0
FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @SrcID;
SELECT CAST(SCOPE_IDENTITY() AS int)
