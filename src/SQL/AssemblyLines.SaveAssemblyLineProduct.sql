IF ISNULL(@ElementID, 0) > 0 AND EXISTS (SELECT 1 FROM [dbo].[AssemblyLines] WHERE [IDAssemblyLine] = @ElementID)
BEGIN
    UPDATE [dbo].[AssemblyLines]
    SET [IDItem] = @ItemID, [Price] = @Price, [Quantity] = @Quantity, [Remarks] = @Remarks, [Series] = @Series, [ExpiryDate] = @ExpiryDate,
        [IDWarehouseLocation] = @LocationID, [IDUser] = @UserID, [Modified] = GETDATE()
    WHERE [IDAssemblyLine] = @ElementID;
    SELECT @ElementID;
END
ELSE
BEGIN
    INSERT INTO [dbo].[AssemblyLines] ([IDAssembly], [IDItem], [Price], [Quantity], [Remarks], [Series], [ExpiryDate], [IDWarehouseLocation], [IDUser], [Created], [Modified])
    VALUES (@AssemblyID, @ItemID, @Price, @Quantity, @Remarks, @Series, @ExpiryDate, @LocationID, @UserID, GETDATE(), GETDATE());
    SELECT CAST(SCOPE_IDENTITY() AS int);
END
