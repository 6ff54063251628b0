SELECT CAST(ISNULL([dbo].[OrderLineToBeRealised](@OrderLineID), 0) AS decimal(18,4))
