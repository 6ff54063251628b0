SELECT CAST(ISNULL([dbo].[DeliveryRemaining](@IDElementuPZ, '9999-12-31'), 0)
     + ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = @IDElementuPZ AND z.[IDElementuWZ] = @IDElementuWZ), 0) AS decimal(18,4))
