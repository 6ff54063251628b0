-- The main window's entries (and the EVENT entries) of the active modules, as a closed tree: an entry
-- is listed only when its parent is listed. Entries without a stored type count as Active.
WITH [Wpisy] AS (
    SELECT m.* FROM [dbo].[Menu] m
    WHERE (m.[Klasa] = N'frmMain' OR m.[Zmienna] LIKE N'EVENT.%')
      AND (   (ISNULL(m.[Magazyn], 0) = 1 AND @Magazyn = 1)
         OR (ISNULL(m.[Faktury], 0) = 1 AND @Faktury = 1)
         OR (ISNULL(m.[Zamowienia], 0) = 1 AND @Zamowienia = 1)
         OR (ISNULL(m.[Wypozyczalnia], 0) = 1 AND @Wypozyczalnia = 1)
         OR (ISNULL(m.[Rezerwacje], 0) = 1 AND @Rezerwacje = 1)
         OR (ISNULL(m.[Magazyn], 0) = 0 AND ISNULL(m.[Faktury], 0) = 0 AND ISNULL(m.[Zamowienia], 0) = 0
             AND ISNULL(m.[Wypozyczalnia], 0) = 0 AND ISNULL(m.[Rezerwacje], 0) = 0 AND ISNULL(m.[Dedykowana], 0) = 0))
), [Drzewo] AS (
    SELECT w.[IDMenu] FROM [Wpisy] w WHERE w.[IDRodzica] IS NULL
    UNION ALL
    SELECT w.[IDMenu] FROM [Wpisy] w INNER JOIN [Drzewo] d ON w.[IDRodzica] = d.[IDMenu]
)
SELECT m.[IDMenu], m.[IDRodzica], m.[Nazwa], m.[Klasa], m.[Warunek], m.[WartoscFalse], m.[WartoscTrue], m.[Zmienna],
       CAST(ISNULL(m.[Widocznosc], 0) AS bit) AS [Widocznosc],
       ISNULL(m.[TypSkrotu], CASE WHEN m.[Zmienna] LIKE N'%.Visible' OR m.[Zmienna] LIKE N'EVENT.%' THEN 1 ELSE 0 END) AS [TypSkrotu],
       ISNULL(m.[Skrot], 0) AS [Skrot]
FROM [dbo].[Menu] m
WHERE m.[IDMenu] IN (SELECT [IDMenu] FROM [Drzewo])
ORDER BY m.[IDMenu]
