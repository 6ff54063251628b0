SELECT [dbo].[ItemAvgPurchasePrice](@IDTowaru, NULL)
