UPDATE [dbo].[Towar] SET [IDGrupyTowarow] = NULL WHERE [IDGrupyTowarow] = @IDGrupyTowarow;
UPDATE [dbo].[GrupyTowarow] SET [IDRodzic] = NULL WHERE [IDRodzic] = @IDGrupyTowarow;
DELETE FROM [dbo].[GrupyTowarow] WHERE [IDGrupyTowarow] = @IDGrupyTowarow;
