SELECT [IDRodzajuTransportu], [Nazwa] FROM [dbo].[RodzajTransportu]
