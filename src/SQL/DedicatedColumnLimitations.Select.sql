SELECT [IDDedicatedColumnLimitation], [IDDedicatedColumn], [IDDocumentType], [IsProduct], [ItemGroupName]
FROM [dbo].[DedicatedColumnLimitations] WHERE [IDDedicatedColumn] = @ID;
