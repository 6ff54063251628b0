INSERT INTO [dbo].[AccountTemplatesSettings] ([IDAccount], [IDDocumentType], [IDTemplate]) VALUES (@AccountID, @DocTypeID, @TemplateID);
