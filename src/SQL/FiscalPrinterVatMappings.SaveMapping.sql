-- One printer key per VAT rate and one VAT rate per key.
DELETE FROM [dbo].[FiscalPrinterVatMappings] WHERE [PrinterID] = @PrinterID AND ([VatID] = @VatID OR LTRIM(RTRIM([Key])) = @Key);
INSERT INTO [dbo].[FiscalPrinterVatMappings] ([PrinterID], [VatID], [Key]) VALUES (@PrinterID, @VatID, @Key)
