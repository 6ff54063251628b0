IF NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbersDC] WHERE [IDItem] = @DstItemID AND [Number] = @Number)
    INSERT INTO [dbo].[SerialNumbersDC] ([IDItem], [Number]) VALUES (@DstItemID, @Number);
UPDATE [dbo].[SerialNumbersDC]
SET [@Column] = (SELECT TOP 1 s.[@Column] FROM [dbo].[SerialNumbersDC] s WHERE s.[IDItem] = @SrcItemID AND s.[Number] = @Number)
WHERE [IDItem] = @DstItemID AND [Number] = @Number
