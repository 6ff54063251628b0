UPDATE [dbo].[Kontrahent] SET [Odbiorca] = 1 WHERE ISNULL([Odbiorca], 0) = 0 AND ISNULL([Dostawca], 0) = 0 AND ISNULL([Pracownik], 0) = 0 AND ISNULL([CzyFirma], 0) = 0
