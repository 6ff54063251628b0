-- Rules of one form for a role: the role's right (Wartosc) and the module flags of each entry. Without a
-- stored right only the administrator role (ID 1) is allowed; an entry with no module flag counts as a
-- warehouse-module entry.
SELECT m.[IDMenu], m.[Zmienna], m.[Warunek], m.[WartoscTrue], m.[WartoscFalse],
       CAST(ISNULL(ur.[Wartosc], CASE WHEN @IDRoli = 1 THEN 1 ELSE 0 END) AS bit) AS [Wartosc],
       CAST(CASE WHEN ISNULL(m.[Magazyn], 0) = 0 AND ISNULL(m.[Faktury], 0) = 0 AND ISNULL(m.[Zamowienia], 0) = 0
                  AND ISNULL(m.[Wypozyczalnia], 0) = 0 AND ISNULL(m.[Rezerwacje], 0) = 0 AND ISNULL(m.[Dedykowana], 0) = 0
                 THEN 1 ELSE ISNULL(m.[Magazyn], 0) END AS bit) AS [Magazyn],
       CAST(ISNULL(m.[Faktury], 0) AS bit) AS [Faktury],
       CAST(ISNULL(m.[Zamowienia], 0) AS bit) AS [Zamowienia],
       CAST(ISNULL(m.[Dedykowana], 0) AS bit) AS [Dedykowana],
       CAST(ISNULL(m.[Wypozyczalnia], 0) AS bit) AS [Wypozyczalnia],
       CAST(ISNULL(m.[Rezerwacje], 0) AS bit) AS [Rezerwacje]
FROM [dbo].[Menu] m
LEFT JOIN [dbo].[UprawnienieRoli] ur ON ur.[IDMenu] = m.[IDMenu] AND ur.[IDRoli] = @IDRoli
WHERE m.[Klasa] = @Klasa
  AND ISNULL(m.[Zmienna], N'') <> N''
ORDER BY m.[IDMenu]
