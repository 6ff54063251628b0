INSERT INTO [dbo].[ReservedSerialNumbers] ([IDReservationLine], [Number]) VALUES (@ID, @SN)
