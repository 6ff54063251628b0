SELECT [IDCurrency], [Name], [ShortName], [NamePluralGenitive], [NamePluralNominative], [PartName], [PartNamePluralGenitive], [PartNamePluralNominative], [NameNominative], [Symbol]
FROM [dbo].[Currencies] WHERE [IDCurrency] = @ID
