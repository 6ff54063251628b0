-- 1 when the advance invoice (or the correction of one) is the last of its advance sequence, else 0.
DECLARE @AdvanceID int, @Type int;
SELECT @AdvanceID = [AdvanceID], @Type = [IDInvoiceType] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
IF @Type IN (18, 31)
    SELECT TOP 1 @AdvanceID = s.[AdvanceID] FROM [dbo].[Invoices] s WHERE s.[IDCorrection] = @InvoiceID;
IF @AdvanceID IS NULL
    SELECT 1
ELSE IF EXISTS (SELECT 1 FROM [dbo].[Invoices] i WHERE i.[IDInvoice] > @InvoiceID
                AND (i.[AdvanceID] = @AdvanceID OR i.[IDInvoice] IN (SELECT s.[IDCorrection] FROM [dbo].[Invoices] s WHERE s.[AdvanceID] = @AdvanceID)))
    SELECT 0
ELSE
    SELECT 1
