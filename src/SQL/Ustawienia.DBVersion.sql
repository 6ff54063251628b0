-- Database version: the DBVersion setting when stored, otherwise the last WersjaBazy number.
SELECT ISNULL((SELECT TOP 1 [Wartosc] FROM [dbo].[Ustawienia] WHERE [Nazwa] = N'DBVersion' ORDER BY [IDUstawienia]),
              (SELECT TOP 1 [Numer] FROM [dbo].[WersjaBazy] ORDER BY [IDWersjiBazy] DESC))
