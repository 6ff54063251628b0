DELETE FROM [dbo].[ReservationsDeliveriesRelations] WHERE [IDReservationLine] = @ID
