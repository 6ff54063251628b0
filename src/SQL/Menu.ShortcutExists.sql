-- How many other entries of the active modules already use the shortcut.
SELECT COUNT(*)
FROM [dbo].[Menu] m
WHERE m.[IDMenu] <> @MenuID AND m.[Skrot] = @Shortcut AND m.[Skrot] > 0
  AND (   (ISNULL(m.[Magazyn], 0) = 1 AND @Magazyn = 1)
       OR (ISNULL(m.[Faktury], 0) = 1 AND @Faktury = 1)
       OR (ISNULL(m.[Zamowienia], 0) = 1 AND @Zamowienia = 1)
       OR (ISNULL(m.[Wypozyczalnia], 0) = 1 AND @Wypozyczalnia = 1)
       OR (ISNULL(m.[Rezerwacje], 0) = 1 AND @Rezerwacje = 1)
       OR (ISNULL(m.[Dedykowana], 0) = 1 AND ISNULL(@Dedykowana, 0) = 1)
       OR (ISNULL(m.[Magazyn], 0) = 0 AND ISNULL(m.[Faktury], 0) = 0 AND ISNULL(m.[Zamowienia], 0) = 0
           AND ISNULL(m.[Wypozyczalnia], 0) = 0 AND ISNULL(m.[Rezerwacje], 0) = 0 AND ISNULL(m.[Dedykowana], 0) = 0))
