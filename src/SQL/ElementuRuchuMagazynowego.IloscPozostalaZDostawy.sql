SELECT CAST(ISNULL([dbo].[DeliveryRemaining](@IDElementuPZ, @DataMax), 0) AS decimal(18,4))
