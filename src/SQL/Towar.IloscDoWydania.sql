SELECT CAST(ISNULL((SELECT SUM(s.[ilosc]) FROM [dbo].[StanySzczegolowo](GETDATE()) s WHERE s.[IDTowaru] = @IDTowaru AND s.[ilosc] > 0), 0)
     - ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE e.[IDTowaru] = @IDTowaru AND m.[IDRodzajuRuchuMagazynowego] = @DocType AND m.[Operator] = 0), 0) AS decimal(18,4))
