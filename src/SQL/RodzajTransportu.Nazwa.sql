SELECT [Nazwa] FROM [dbo].[RodzajTransportu] WHERE [IDRodzajuTransportu] = @IDRodzajuTransportu
