IF @ID IS NULL OR @ID = -1
BEGIN
    INSERT INTO [dbo].[Kontrahent] ([Nazwa], [Odbiorca], [Dostawca], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [AdresWWW],
        [Email], [Telefon], [Fax], [OsobaKontaktowa], [Pracownik], [NrKonta], [SWIFT], [NazwaBanku], [IDPaymentType], [NazwaKonta], [IDKraju], [CzyFirma], [CzyGlownaFirma], [Archiwalny])
    VALUES (@Nazwa, @Odbiorca, @Dostawca, @NIP, @Regon, @Uwagi, @KodPocztowy, @Miejscowosc, @UlicaLokal, @AdresWWW,
        @Email, @Telefon, @Fax, @OsobaKontaktowa, @Pracownik, @NrKonta, @SWIFT, @NazwaBanku, @PaymentTypeID, @NazwaKonta, @CountryID, @CzyFirma, 0, 0);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
ELSE
BEGIN
    UPDATE [dbo].[Kontrahent] SET [Nazwa] = @Nazwa, [Odbiorca] = @Odbiorca, [Dostawca] = @Dostawca, [NIP] = @NIP, [Regon] = @Regon, [Uwagi] = @Uwagi,
        [KodPocztowy] = @KodPocztowy, [Miejscowosc] = @Miejscowosc, [UlicaLokal] = @UlicaLokal, [AdresWWW] = @AdresWWW, [Email] = @Email,
        [Telefon] = @Telefon, [Fax] = @Fax, [OsobaKontaktowa] = @OsobaKontaktowa, [Pracownik] = @Pracownik, [NrKonta] = @NrKonta, [SWIFT] = @SWIFT,
        [NazwaBanku] = @NazwaBanku, [IDPaymentType] = @PaymentTypeID, [NazwaKonta] = @NazwaKonta, [IDKraju] = @CountryID, [CzyFirma] = @CzyFirma
    WHERE [IDKontrahenta] = @ID;
    SELECT @ID;
END
