-- Deletes the entries dated before @DateFrom and records the deletion itself: Param1 and Param2 hold
-- the date range removed, ParamID the number of entries removed.
DECLARE @Najstarszy datetime;
DECLARE @Ilosc int;
SELECT @Najstarszy = MIN([Date]) FROM [dbo].[Logs] WHERE [Date] < @DateFrom;
DELETE FROM [dbo].[Logs] WHERE [Date] < @DateFrom;
SET @Ilosc = @@ROWCOUNT;
INSERT INTO [dbo].[Logs] ([Date], [ContextInfo], [Table], [Operation], [ParamID], [Param1], [Param2])
VALUES (GETDATE(), CONTEXT_INFO(), N'Logs', 2, @Ilosc,
        CONVERT(nvarchar(19), ISNULL(@Najstarszy, @DateFrom), 120), CONVERT(nvarchar(19), @DateFrom, 120));
