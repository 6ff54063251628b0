SELECT [dbo].[IloscTowaru](@IDTowaru, NULL, NULL, NULL)
