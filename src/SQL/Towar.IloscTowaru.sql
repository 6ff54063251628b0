SELECT [dbo].[IloscTowaru](@IDTowaru, NULL, @DataMax, @IDMagazynu)
