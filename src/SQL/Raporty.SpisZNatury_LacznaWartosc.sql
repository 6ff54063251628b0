-- Total value of the physical inventory sheet.
SELECT CAST(ISNULL(SUM(s.[wartosc]), 0) AS decimal(18,2)) FROM [dbo].[StanyWDniu](@Date) s WHERE s.[IDMagazynu] = @MagID
