INSERT INTO [dbo].[ComplexTemplates] ([IDTemplate], [IDChildTemplate]) VALUES (@ComplexTemplate, @ChildTemplate)
