-- Number of the last line of the physical inventory sheet.
SELECT COUNT(*) FROM [dbo].[StanyWDniu](@Date) s WHERE s.[IDMagazynu] = @MagID
