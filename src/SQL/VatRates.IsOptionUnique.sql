-- 1 when no other VAT rate carries the same set of options.
IF ISNULL(@Val, 0) <> 0 AND EXISTS (SELECT 1 FROM [dbo].[VatRates] WHERE ISNULL([Options], 0) = @Val AND [IDVatRate] <> ISNULL(@ID, -1))
    SELECT 0
ELSE
    SELECT 1
