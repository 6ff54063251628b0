-- Menu entries (form rules) of a derived document type: the rules of its base type's edit and list
-- windows are copied with the condition pointing at the derived type's ID (a suffix such as "&true" is
-- kept), flagged for the type's modules, and every role gets the same right as for the base entry.
-- Entries already present for the type are left as they are.
DECLARE @BaseID int, @BaseDbName nvarchar(255), @BaseIDStr nvarchar(20);
SELECT @BaseID = [IDParent] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @TypeID;
SELECT @BaseDbName = [DbName] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @BaseID;
SET @BaseIDStr = CAST(@BaseID AS nvarchar(20));

INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Name], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc],
                          [IDDocumentType], [Dedykowana], [Magazyn], [Faktury], [Zamowienia], [Wypozyczalnia], [Rezerwacje],
                          [TypeDbName], [TypeShortName], [TypeName], [NormalizedTypeName], [DocEditWndName], [DocListWndName])
SELECT b.[IDRodzica], b.[Nazwa] + N' - ' + @TypeName, b.[Nazwa], b.[Klasa], b.[Zmienna], b.[WartoscTrue], b.[WartoscFalse],
       @StrTypeID + CASE WHEN CHARINDEX(N'&', b.[Warunek]) > 0 THEN SUBSTRING(b.[Warunek], CHARINDEX(N'&', b.[Warunek]), 255) ELSE N'' END,
       b.[Widocznosc], @TypeID, 0, @Warehouse, @Invoices, @Orders, @Rental, 0,
       @TypeDbName, @TypeShortName, @TypeName, @NormalizedTypeName, @DocEditWndName, @DocListWndName
FROM [dbo].[Menu] b
WHERE b.[IDDocumentType] IS NULL
  AND b.[Klasa] IN (@DocEditWndName, @DocListWndName)
  AND (b.[Warunek] = @BaseDbName OR b.[Warunek] LIKE @BaseDbName + N'&%' OR b.[Warunek] = @BaseIDStr OR b.[Warunek] LIKE @BaseIDStr + N'&%')
  AND NOT EXISTS (SELECT 1 FROM [dbo].[Menu] c
                  WHERE c.[IDDocumentType] = @TypeID AND c.[Klasa] = b.[Klasa] AND c.[Zmienna] = b.[Zmienna] AND c.[Name] = b.[Nazwa]
                    AND c.[Warunek] = @StrTypeID + CASE WHEN CHARINDEX(N'&', b.[Warunek]) > 0 THEN SUBSTRING(b.[Warunek], CHARINDEX(N'&', b.[Warunek]), 255) ELSE N'' END);

INSERT INTO [dbo].[UprawnienieRoli] ([IDRoli], [IDMenu], [Wartosc], [DedicatedPermissions])
SELECT r.[IDRoli], c.[IDMenu],
       ISNULL((SELECT TOP 1 ur.[Wartosc] FROM [dbo].[UprawnienieRoli] ur WHERE ur.[IDMenu] = b.[IDMenu] AND ur.[IDRoli] = r.[IDRoli]),
              CASE WHEN r.[IDRoli] = 1 THEN 1 ELSE 0 END), 0
FROM [dbo].[Menu] c
INNER JOIN [dbo].[Menu] b ON b.[IDDocumentType] IS NULL AND b.[Klasa] = c.[Klasa] AND b.[Zmienna] = c.[Zmienna] AND b.[Nazwa] = c.[Name]
      AND (b.[Warunek] = @BaseDbName OR b.[Warunek] LIKE @BaseDbName + N'&%' OR b.[Warunek] = @BaseIDStr OR b.[Warunek] LIKE @BaseIDStr + N'&%')
      AND c.[Warunek] = @StrTypeID + CASE WHEN CHARINDEX(N'&', b.[Warunek]) > 0 THEN SUBSTRING(b.[Warunek], CHARINDEX(N'&', b.[Warunek]), 255) ELSE N'' END
CROSS JOIN [dbo].[Rola] r
WHERE c.[IDDocumentType] = @TypeID
  AND NOT EXISTS (SELECT 1 FROM [dbo].[UprawnienieRoli] x WHERE x.[IDMenu] = c.[IDMenu] AND x.[IDRoli] = r.[IDRoli]);
