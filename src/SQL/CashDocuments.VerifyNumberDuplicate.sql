-- 1 when no other payment document of the same type carries the number.
IF EXISTS (SELECT 1 FROM [dbo].[CashDocuments] c
           WHERE c.[Number] = @Number AND c.[IDCashDocument] <> @DocID
             AND ISNULL(c.[IDType], 0) = ISNULL((SELECT d.[IDType] FROM [dbo].[CashDocuments] d WHERE d.[IDCashDocument] = @DocID), ISNULL(c.[IDType], 0)))
    SELECT 0
ELSE
    SELECT 1
