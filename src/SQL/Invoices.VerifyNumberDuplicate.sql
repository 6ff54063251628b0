-- 1 when no other invoice of the same kind (sales or purchase) carries the number.
DECLARE @Type int;
SELECT @Type = [IDInvoiceType] FROM [dbo].[Invoices] WHERE [IDInvoice] = @DocID;
IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Number AND [IDInvoice] <> @DocID
           AND ((ISNULL(@Type, 17) > 0 AND [IDInvoiceType] > 0) OR (ISNULL(@Type, 17) < 0 AND [IDInvoiceType] = ISNULL(@Type, 17) AND [IDAccount] = (SELECT [IDAccount] FROM [dbo].[Invoices] WHERE [IDInvoice] = @DocID))))
    SELECT 0
ELSE
    SELECT 1
