-- When the address is the account's default one (marked default, else its first address), the
-- account's own delivery address takes its data.
IF @AddrID = (SELECT TOP 1 [IDSupplyAddress] FROM [dbo].[SupplyAddress] WHERE [IDAccount] = @AccID
              ORDER BY ISNULL([IsDefault], 0) DESC, [IDSupplyAddress])
    UPDATE k
    SET k.[NazwaAdresuDostawy] = a.[Name], k.[UlicaDostawy] = a.[StreetAddr], k.[KodPocztowyDostawy] = a.[PostalCode],
        k.[SupplyCity] = a.[City], k.[TelefonDostawy] = a.[Phone], k.[OsobaKontaktowaDostawy] = a.[ContactPerson]
    FROM [dbo].[Kontrahent] k
    JOIN [dbo].[SupplyAddress] a ON a.[IDSupplyAddress] = @AddrID
    WHERE k.[IDKontrahenta] = @AccID;
