-- Bit 1: the correction has lines (item, price, VAT) above the invoice, bit 2: below it.
DECLARE @r int = 0;
IF EXISTS (SELECT 1 FROM (
        SELECT [IDItem], [PriceNet], [PriceGross], [IDVat], SUM(CASE WHEN [IDInvoice] = @InvCorrID THEN [Quantity] ELSE -[Quantity] END) AS [Diff]
        FROM [dbo].[InvoiceLines] WHERE [IDInvoice] IN (@InvID, @InvCorrID)
        GROUP BY [IDItem], [PriceNet], [PriceGross], [IDVat]) Q WHERE Q.[Diff] > 0)
    SET @r = @r + 1;
IF EXISTS (SELECT 1 FROM (
        SELECT [IDItem], [PriceNet], [PriceGross], [IDVat], SUM(CASE WHEN [IDInvoice] = @InvCorrID THEN [Quantity] ELSE -[Quantity] END) AS [Diff]
        FROM [dbo].[InvoiceLines] WHERE [IDInvoice] IN (@InvID, @InvCorrID)
        GROUP BY [IDItem], [PriceNet], [PriceGross], [IDVat]) Q WHERE Q.[Diff] < 0)
    SET @r = @r + 2;
SELECT @r
