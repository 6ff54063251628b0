DECLARE @Pattern nvarchar(255), @Prefix nvarchar(255), @Digits int, @Max bigint;
SELECT @Pattern = [WzorzecKodu] FROM [dbo].[GrupyTowarow] WHERE [IDGrupyTowarow] = @GroupID AND ISNULL([WzorzecKodu], '') <> '';
IF @Pattern IS NULL SET @Pattern = @GlobalPattern;
IF @Pattern IS NULL OR CHARINDEX('_', @Pattern) = 0
BEGIN
    SELECT @Max = MAX(CAST([KodKreskowy] AS bigint)) FROM [dbo].[Towar]
    WHERE LEN([KodKreskowy]) BETWEEN 1 AND 18 AND [KodKreskowy] NOT LIKE '%[^0-9]%'
      AND (@IsProduct IS NULL OR ISNULL([Produkt], 0) = @IsProduct);
    SELECT CAST(ISNULL(@Max, 0) + 1 AS nvarchar(255));
END
ELSE
BEGIN
    SET @Prefix = LEFT(@Pattern, CHARINDEX('_', @Pattern) - 1);
    SET @Digits = LEN(@Pattern) - LEN(@Prefix);
    SELECT @Max = MAX(CAST(SUBSTRING([KodKreskowy], LEN(@Prefix) + 1, @Digits) AS bigint)) FROM [dbo].[Towar]
    WHERE [KodKreskowy] LIKE @Pattern AND LEN([KodKreskowy]) = LEN(@Pattern)
      AND SUBSTRING([KodKreskowy], LEN(@Prefix) + 1, @Digits) NOT LIKE '%[^0-9]%'
      AND (@IsProduct IS NULL OR ISNULL([Produkt], 0) = @IsProduct);
    SELECT @Prefix + RIGHT(REPLICATE('0', @Digits) + CAST(ISNULL(@Max, 0) + 1 AS nvarchar(20)), @Digits);
END
