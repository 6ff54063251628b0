SELECT [IDKontrahenta], [Nazwa], [NIP], [Archiwalny] FROM [dbo].[Kontrahent]
