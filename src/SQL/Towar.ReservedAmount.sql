SELECT [dbo].[ItemReservedAmount](@ItemID, @Date, @EndDate)
