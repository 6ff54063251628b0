UPDATE [dbo].[Towar] SET [CenaSprzedazy] = @Price WHERE [IDTowaru] = @ItemID;
UPDATE e SET [Cena] = @Price, [Zmodyfikowano] = GETDATE()
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDTowaru] = @ItemID AND m.[Operator] = 1 AND e.[Ilosc] > 0
  AND e.[Ilosc] > ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = e.[IDElementuRuchuMagazynowego]), 0)
