SELECT [IDFiscalPrinter], [Name], [ConfigType], [Protocol], [Com], [BaudRate], [DataBits], [StopBits], [Pairity], [Handshake], [ComTimeout], [host], [port],
    [ComputerName], [IsDefault], [IsPointOfSale], [PointOfSaleName], [ParentID]
FROM [dbo].[FiscalPrinters] WHERE [IDFiscalPrinter] = @ID
