UPDATE [dbo].[RentalDocuments] SET [DateFrom] = @DateFrom, [DateTo] = @DateTo, [IDStatus] = @IDStatus, [IssuedDate] = @IssuedDate
WHERE [IDRentalDocument] = @ID
