SELECT [dbo].[IloscTowaru](@IDTowaru, NULL, @DataMax, NULL)
