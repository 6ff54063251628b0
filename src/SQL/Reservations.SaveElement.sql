IF ISNULL(@ElementID, -1) <= 0
BEGIN
    INSERT INTO [dbo].[ReservationLines] ([IDReservation], [IDItem], [Quantity], [Remarks])
    VALUES (@DocID, @ItemID, @Amount, @Remarks);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
ELSE
BEGIN
    UPDATE [dbo].[ReservationLines] SET [IDItem] = @ItemID, [Quantity] = @Amount, [Remarks] = @Remarks
    WHERE [IDReservationLine] = @ElementID;
    SELECT CAST(@ElementID AS int);
END
