SELECT [dbo].[LibSellPrice](@LibID);
