SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ReservedSerialNumbers] WHERE [IDReservationLine] = @ID) THEN 1 ELSE 0 END
