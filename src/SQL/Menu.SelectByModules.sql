-- Entries flagged for modules are taken when one of their modules is active; entries with no module
-- flag belong to every module.
SELECT m.[IDMenu], m.[IDRodzica], m.[Nazwa], m.[Klasa], m.[Zmienna], m.[WartoscTrue], m.[WartoscFalse], m.[Warunek],
       CAST(ISNULL(m.[Widocznosc], 0) AS bit) AS [Widocznosc]
FROM [dbo].[Menu] m
WHERE ISNULL(m.[Zmienna], N'') NOT LIKE N'EVENT.%'
  AND (   (ISNULL(m.[Magazyn], 0) = 1 AND @ModWar = 1)
     OR (ISNULL(m.[Faktury], 0) = 1 AND @ModInv = 1)
     OR (ISNULL(m.[Zamowienia], 0) = 1 AND @ModOrd = 1)
     OR (ISNULL(m.[Wypozyczalnia], 0) = 1 AND @ModRent = 1)
     OR (ISNULL(m.[Rezerwacje], 0) = 1 AND @ModRes = 1)
     OR (ISNULL(m.[Magazyn], 0) = 0 AND ISNULL(m.[Faktury], 0) = 0 AND ISNULL(m.[Zamowienia], 0) = 0
         AND ISNULL(m.[Wypozyczalnia], 0) = 0 AND ISNULL(m.[Rezerwacje], 0) = 0 AND ISNULL(m.[Dedykowana], 0) = 0))
ORDER BY m.[IDMenu]
