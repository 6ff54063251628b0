-- Notifications of the given kind(s) (flags) for the document type and warehouse; a notification with
-- no document type or warehouse applies to all.
SELECT * FROM [dbo].[Notifications]
WHERE ([Type] & @Type) <> 0
  AND ([IDDocumentType] IS NULL OR [IDDocumentType] <= 0 OR [IDDocumentType] = @DocType)
  AND ([IDWarehouse] IS NULL OR [IDWarehouse] <= 0 OR [IDWarehouse] = @WarehouseID)
ORDER BY [IDNotification]
