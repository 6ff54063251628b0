SELECT mm.[IDMailMessage], mm.[Date] AS [Data], mm.[Recipents] AS [Odbiorcy], mm.[MessageSubject] AS [Temat],
       mm.[Attachment] AS [Załączniki], mm.[Sender] AS [Nadawca], u.[NazwaUzytkownika] AS [Użytkownik],
       k.[IDKontrahenta], k.[Nazwa] AS [Kontrahent], m.[Nazwa] AS [Magazyn]
FROM [dbo].[MailMessages] mm
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = mm.[IDUser]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = mm.[IDAccount]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = mm.[IDWarehouse]
WHERE (@UserID IS NULL OR mm.[IDUser] = @UserID)
  AND (@AccountID IS NULL OR mm.[IDAccount] = @AccountID)
  AND ISNULL(mm.[Vindication], 0) = @IsVindication
