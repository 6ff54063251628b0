SELECT m.[IDRuchuMagazynowego], m.[Zmodyfikowano], m.[Utworzono], m.[Uwagi], m.[IDKontrahenta], m.[Data], m.[NrDokumentu],
       m.[IDRodzajuTransportu], m.[TransportNumber], m.[IDGrupyKosztow], m.[IDUzytkownika], m.[Operator],
       m.[IDRodzajuRuchuMagazynowego], m.[IDMagazynu], m.[IDPaymentType], m.[IDCurrency], m.[IDCurrencyRate], m.[IDCompany],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e
                    WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,4)) AS [WartoscDokumentu],
       m.[AcceptedDate], m.[IDUserAccepted], m.[IDSupplyAddress]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRuchuMagazynowego] = @DocumentID
