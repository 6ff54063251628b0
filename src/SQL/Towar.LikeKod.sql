SELECT TOP 1 [IDTowaru], [Nazwa] FROM [dbo].[Towar] WHERE [KodKreskowy] LIKE @kod ORDER BY [IDTowaru]
