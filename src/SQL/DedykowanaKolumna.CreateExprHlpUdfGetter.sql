IF OBJECT_ID(N'@FunctionName') IS NULL
    EXEC (N'CREATE FUNCTION @FunctionName (@ItemID int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN (SELECT [@Column] FROM [dbo].[@Table] WHERE [@IDColumnName] = @ItemID)
END');
