-- Drops every link between the item's deliveries and issues and clears the deliveries' "issued" field.
DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ItemID)
   OR [IDElementuPZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ItemID);
UPDATE [dbo].[ElementRuchuMagazynowego] SET [Wydano] = 0 WHERE [IDTowaru] = @ItemID
