INSERT INTO [dbo].[Kontrahent] ([Nazwa], [Odbiorca], [Dostawca], [Pracownik], [NIP], [Regon], [Uwagi], [KodPocztowy], [Miejscowosc], [UlicaLokal], [CzyFirma], [CzyGlownaFirma], [Archiwalny])
VALUES (@Nazwa, @Odbiorca, @Dostawca, @Pracownik, @NIP, @Regon, @Uwagi, @KodPocztowy, @Miejscowosc, @UlicaLokal, 0, 0, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
