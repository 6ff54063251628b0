UPDATE [dbo].[Invoices] SET [KsefNumber] = @KsefNumber, [KsefSessionReferenceNumber] = @KsefSessionReferenceNumber,
    [KsefElementReferenceNumber] = @KsefElementReferenceNumber, [KsefTimestamp] = @KsefTimestamp, [KsefStatus] = @KsefStatus,
    [KsefUserID] = @KsefUserID, [KsefEnviron] = @KsefEnviron
WHERE [IDInvoice] = @ID
