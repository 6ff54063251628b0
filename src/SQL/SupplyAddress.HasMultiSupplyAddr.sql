SELECT CASE WHEN (SELECT COUNT(*) FROM [dbo].[SupplyAddress] WHERE [IDAccount] = @AccID) > 1 THEN 1 ELSE 0 END;
