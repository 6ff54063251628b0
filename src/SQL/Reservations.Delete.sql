DECLARE @Type int;
SELECT @Type = [IDType] FROM [dbo].[Reservations] WHERE [IDReservation] = @ID;
DELETE FROM [dbo].[ReservationsDeliveriesRelations] WHERE [IDReservationLine] IN (SELECT [IDReservationLine] FROM [dbo].[ReservationLines] WHERE [IDReservation] = @ID);
DELETE FROM [dbo].[ReservedSerialNumbers] WHERE [IDReservationLine] IN (SELECT [IDReservationLine] FROM [dbo].[ReservationLines] WHERE [IDReservation] = @ID);
DELETE FROM [dbo].[DocumentRelations] WHERE ([ID1] = @ID AND [IDType1] = @Type) OR ([ID2] = @ID AND [IDType2] = @Type);
DELETE FROM [dbo].[ReservationLines] WHERE [IDReservation] = @ID;
DELETE FROM [dbo].[Reservations] WHERE [IDReservation] = @ID;
