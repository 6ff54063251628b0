UPDATE [dbo].[RodzajRuchuMagazynowego]
SET [NumberTemplate] = @NumberTemplate, [BlockadeType] = @BlockadeType, [BlockadeValue] = @BlockadeValue, [IDSzablonu] = @IDSzablonu, [AccountType] = @AccountType
WHERE [IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego
