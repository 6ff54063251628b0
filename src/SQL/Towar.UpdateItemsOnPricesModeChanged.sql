UPDATE [dbo].[Towar] SET [FromNetToGross] = CASE WHEN @FromNetToGross = 1 THEN 1 ELSE 0 END
