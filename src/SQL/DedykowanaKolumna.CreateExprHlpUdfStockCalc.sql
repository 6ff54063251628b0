IF OBJECT_ID(N'@FunctionName') IS NULL
    EXEC (N'CREATE FUNCTION @FunctionName (@ItemID int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT SUM(e.[@Column] * m.[Operator]) FROM [dbo].[@Table] e
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                   WHERE e.[IDTowaru] = @ItemID), 0)
END');
