UPDATE [dbo].[ElementBiblioteki] SET [IDTowaru] = @DstItemID WHERE [IDBiblioteki] = @LibID AND [IDTowaru] = @SrcItemID;
