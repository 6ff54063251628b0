SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [IDMagazynu] = @IdMagazynu AND [Nazwa] = @Nazwa
    AND (@IsService IS NULL OR (CASE WHEN ISNULL([Usluga], 0) <> 0 THEN 1 ELSE 0 END) = @IsService)) THEN 1 ELSE 0 END
