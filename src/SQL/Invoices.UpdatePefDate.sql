UPDATE [dbo].[Invoices] SET [PefDate] = @PefDate, [PefUserID] = @PefUserID WHERE [IDInvoice] = @ID;
SELECT CASE WHEN @@ROWCOUNT > 0 THEN 1 ELSE 0 END
