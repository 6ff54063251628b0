INSERT INTO [dbo].[Logs] ([Date], [ContextInfo], [Table], [Operation], [ParamID], [Param1], [Param2], [Param3], [Param4], [Param5])
VALUES (@Date, @ContextInfo, @Table, @Operation, @ParamID, @Param1, @Param2, @Param3, @Param4, @Param5);
