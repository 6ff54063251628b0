INSERT INTO [dbo].[Kontrahent] ([IDPaymentType], [Nazwa], [Odbiorca], [Dostawca], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [AdresWWW],
    [Email], [Telefon], [Fax], [OsobaKontaktowa], [Pracownik], [IDKraju], [NrKonta], [SWIFT], [NazwaBanku], [Archiwalny], [SupplyCity], [UlicaDostawy],
    [KodPocztowyDostawy], [NazwaAdresuDostawy], [OsobaKontaktowaDostawy], [TelefonDostawy], [CzyFirma], [CzyGlownaFirma], [NazwaKonta], [LimitKredytu],
    [IDPriceList], [IDRodzajuTransportu], [IDPlatnikaVat], [IDDiscount])
SELECT [IDPaymentType], [Nazwa], [Odbiorca], [Dostawca], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [AdresWWW],
    [Email], [Telefon], [Fax], [OsobaKontaktowa], [Pracownik], [IDKraju], [NrKonta], [SWIFT], [NazwaBanku], 0, [SupplyCity], [UlicaDostawy],
    [KodPocztowyDostawy], [NazwaAdresuDostawy], [OsobaKontaktowaDostawy], [TelefonDostawy], [CzyFirma], 0, [NazwaKonta], [LimitKredytu],
    [IDPriceList], [IDRodzajuTransportu], [IDPlatnikaVat], [IDDiscount]
FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @AccountID;
SELECT CAST(SCOPE_IDENTITY() AS int)
