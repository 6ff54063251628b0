SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [Data] > @DocDate AND [Operator] <> 0) THEN 0 ELSE 1 END
