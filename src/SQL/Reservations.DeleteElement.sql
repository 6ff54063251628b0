DELETE FROM [dbo].[ReservationsDeliveriesRelations] WHERE [IDReservationLine] = @ID;
DELETE FROM [dbo].[ReservedSerialNumbers] WHERE [IDReservationLine] = @ID;
DELETE FROM [dbo].[ReservationLines] WHERE [IDReservationLine] = @ID;
