INSERT INTO [dbo].[ReservationsDeliveriesRelations] ([IDReservationLine], [IDDeliveryLine], [Quantity])
VALUES (@ReservationLineID, @DeliveryLineID, @Quantity)
