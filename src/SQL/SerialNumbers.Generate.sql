DECLARE @Base nvarchar(255), @Nr int, @Candidate nvarchar(255);
SET @Base = ISNULL(@RecentlyAdded, N'');
SET @Nr = 0;
WHILE LEN(@Base) > 0 AND ISNUMERIC(RIGHT(@Base, 1)) = 1
    SET @Base = LEFT(@Base, LEN(@Base) - 1);
IF LEN(ISNULL(@RecentlyAdded, N'')) > LEN(@Base)
    SET @Nr = CAST(SUBSTRING(@RecentlyAdded, LEN(@Base) + 1, 18) AS bigint);
IF LEN(@Base) = 0 AND @RecentlyAddedEan IS NOT NULL SET @Base = @RecentlyAddedEan;
SET @Candidate = @Base + CAST(@Nr + 1 AS nvarchar(20));
WHILE EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
              JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
              WHERE s.[Number] = @Candidate AND (@GlobalUniqueness = 1 OR m.[IDMagazynu] = @MagID))
BEGIN
    SET @Nr = @Nr + 1;
    SET @Candidate = @Base + CAST(@Nr + 1 AS nvarchar(20));
END
SELECT @Candidate
