SELECT e.[IDElementuRuchuMagazynowego], e.[IDTowaru], e.[Ilosc], e.[Uwagi], e.[Utworzono], e.[Zmodyfikowano], e.[IDRuchuMagazynowego],
       ISNULL(e.[Wydano], 0) AS [Wydano], e.[IDRodzic], e.[CenaJednostkowa], e.[NumerSerii], e.[Uzytkownik], e.[DataWaznosci],
       e.[Jednostka], e.[IDWarehouseLocation], m.[IDRodzajuRuchuMagazynowego], e.[IDOrderLine], e.[Flags]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego
