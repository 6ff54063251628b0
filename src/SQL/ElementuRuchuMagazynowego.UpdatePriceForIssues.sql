EXEC [dbo].[UpdatePriceForIssues] @ElementID, @IncludeWZ, 1, 0
