UPDATE [dbo].[Invoices] SET [Upo] = @Upo WHERE [KsefSessionReferenceNumber] = @KsefSessionRefNr
