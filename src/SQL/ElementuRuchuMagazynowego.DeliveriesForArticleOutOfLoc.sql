SELECT s.[IDElementuPZ], s.[NrDokumentu], s.[DataDokumentu], s.[NumerSerii], s.[DataWaznosci], s.[CenaJednostkowa], s.[ilosc], s.[IDWarehouseLocation]
FROM [dbo].[StanySzczegolowo](@Date) s
WHERE s.[IDTowaru] = @ArticleID AND s.[IDMagazynu] = @WarehouseID AND s.[ilosc] > 0 AND ISNULL(s.[IDWarehouseLocation], -1) <> @LocationID
ORDER BY s.[DataDokumentu], s.[IDElementuPZ]
