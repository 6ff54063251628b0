SELECT [IDRodzajuTransportu], [Nazwa] FROM [dbo].[RodzajTransportu] ORDER BY [Nazwa]
