SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES
WHERE TABLE_SCHEMA = 'dbo'
  AND TABLE_NAME IN ('WersjaBazy', 'Ustawienia', 'Uzytkownik', 'Rola', 'Magazyn', 'RodzajRuchuMagazynowego', 'Towar')
