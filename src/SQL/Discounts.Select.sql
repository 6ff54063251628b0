SELECT d.[IDDiscount], d.[Name] AS [Nazwa rabatu],
       CASE d.[DiscountValueType] WHEN 0 THEN N'Procent' WHEN 1 THEN N'Wartość' WHEN 2 THEN N'Cena' WHEN 3 THEN N'Progi' ELSE N'' END AS [Rodzaj],
       CASE WHEN d.[DiscountValueType] = 3 THEN NULL ELSE d.[DiscountValue] END AS [Wartość],
       d.[StartDate] AS [Od], d.[EndDate] AS [Do],
       ISNULL(d.[AllItems], 0) AS [Wszystkie towary], ISNULL(d.[AllAccounts], 0) AS [Wszyscy kontrahenci],
       u.[NazwaUzytkownika] AS [Użytkownik]
FROM [dbo].[Discounts] d
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
WHERE (@IDItem IS NULL OR ISNULL(d.[AllItems], 0) = 1
       OR EXISTS (SELECT 1 FROM [dbo].[DiscountItems] di WHERE di.[IDDiscount] = d.[IDDiscount] AND di.[IDItem] = @IDItem))
  AND (@IDAccount IS NULL OR ISNULL(d.[AllAccounts], 0) = 1
       OR EXISTS (SELECT 1 FROM [dbo].[DiscountAccounts] da WHERE da.[IDDiscount] = d.[IDDiscount] AND da.[IDAccount] = @IDAccount)
       OR EXISTS (SELECT 1 FROM [dbo].[Kontrahent] k WHERE k.[IDKontrahenta] = @IDAccount AND k.[IDDiscount] = d.[IDDiscount]))
