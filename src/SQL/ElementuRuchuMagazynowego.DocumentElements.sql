SELECT [IDElementuRuchuMagazynowego] AS [id], [IDTowaru], [Ilosc] AS [ilosc], [CenaJednostkowa]
FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocumentID
