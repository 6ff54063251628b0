UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDWarehouseLocation] = @NewWarehouseLocationID
WHERE [IDTowaru] = @ItemID AND [IDElementuRuchuMagazynowego] IN (SELECT s.[IDElementuPZ] FROM [dbo].[StanySzczegolowo](GETDATE()) s WHERE s.[IDTowaru] = @ItemID AND s.[ilosc] > 0)
