SELECT CASE
    WHEN @IsWarehouseTransferType = 1 THEN (SELECT COUNT(*) FROM [dbo].[RuchMagazynowy] WHERE [IDRodzajuRuchuMagazynowego] = @TypeID)
    WHEN @IsInvoiceType = 1 THEN (SELECT COUNT(*) FROM [dbo].[Invoices] WHERE [IDInvoiceType] = @TypeID)
    WHEN @IsOrderType = 1 THEN (SELECT COUNT(*) FROM [dbo].[Orders] WHERE [IDOrderType] = @TypeID)
    WHEN @IsCashType = 1 THEN (SELECT COUNT(*) FROM [dbo].[CashDocuments] WHERE [IDType] = @TypeID)
    WHEN @IsCustomType = 1 THEN (SELECT COUNT(*) FROM [dbo].[CustomDocuments] WHERE [IDCustomDocumentType] = @TypeID)
    ELSE 0 END
