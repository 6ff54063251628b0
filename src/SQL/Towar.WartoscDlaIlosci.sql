SELECT ISNULL(@Ilosc, 0) * [dbo].[ItemAvgPurchasePrice](@IDTowaru, @DataMax)
