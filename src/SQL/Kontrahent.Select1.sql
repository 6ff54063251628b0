SELECT Kontrahent.[IDKontrahenta], Kontrahent.[Nazwa], Kontrahent.[NIP], Kontrahent.[Regon] AS [REGON],
    Kontrahent.[KodPocztowy] AS [Kod pocztowy], Kontrahent.[Miejscowosc] AS [Miejscowość], Kontrahent.[UlicaLokal] AS [Ulica],
    Kraj.[Nazwa] AS [Kraj], Kontrahent.[Telefon], Kontrahent.[Fax], Kontrahent.[Email] AS [E-mail], Kontrahent.[AdresWWW] AS [WWW],
    Kontrahent.[OsobaKontaktowa] AS [Osoba kontaktowa], Kontrahent.[NazwaBanku] AS [Bank], Kontrahent.[NrKonta] AS [Numer konta],
    CAST(ISNULL(Kontrahent.[Odbiorca], 0) AS bit) AS [Odbiorca], CAST(ISNULL(Kontrahent.[Dostawca], 0) AS bit) AS [Dostawca],
    CAST(ISNULL(Kontrahent.[Pracownik], 0) AS bit) AS [Pracownik],
    PaymentTypes.[Name] AS [Domyślny sposób płatności], RodzajTransportu.[Nazwa] AS [Domyślny rodzaj transportu],
    PriceLists.[Name] AS [Cennik], Kontrahent.[LimitKredytu] AS [Limit kredytu], Kontrahent.[Uwagi] @DEDICATED_Kontrahent_ALL 
FROM [dbo].[Kontrahent] Kontrahent
LEFT JOIN [dbo].[Kraj] Kraj ON Kraj.[IDKraju] = Kontrahent.[IDKraju]
LEFT JOIN [dbo].[PaymentTypes] PaymentTypes ON PaymentTypes.[IDPaymentType] = Kontrahent.[IDPaymentType]
LEFT JOIN [dbo].[RodzajTransportu] RodzajTransportu ON RodzajTransportu.[IDRodzajuTransportu] = Kontrahent.[IDRodzajuTransportu]
LEFT JOIN [dbo].[PriceLists] PriceLists ON PriceLists.[IDPriceList] = Kontrahent.[IDPriceList]
WHERE ISNULL(Kontrahent.[CzyFirma], 0) = 0 AND ISNULL(Kontrahent.[Archiwalny], 0) = 0
  AND ((@Odbiorca = 1 AND Kontrahent.[Odbiorca] = 1) OR (@Dostawca = 1 AND Kontrahent.[Dostawca] = 1) OR (@Pracownik = 1 AND Kontrahent.[Pracownik] = 1)
       OR (ISNULL(Kontrahent.[Odbiorca], 0) = 0 AND ISNULL(Kontrahent.[Dostawca], 0) = 0 AND ISNULL(Kontrahent.[Pracownik], 0) = 0))
