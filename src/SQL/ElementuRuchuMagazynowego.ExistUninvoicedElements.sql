SELECT CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
    WHERE e.[IDRuchuMagazynowego] = @ID
      AND e.[Ilosc] > ISNULL((SELECT SUM(il.[Quantity]) FROM [dbo].[InvoiceLines] il
                               JOIN [dbo].[DocumentRelations] r ON r.[ID2] = il.[IDInvoice] AND r.[ID1] = @ID
                               WHERE il.[IDItem] = e.[IDTowaru]), 0)
) THEN 1 ELSE 0 END
