SELECT Towar.*, [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan], JednostkaMiary.[Nazwa] AS [Jednostka] @DEDICATED_Towar_ALL 
FROM [dbo].[Towar] Towar LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]
WHERE Towar.[IDTowaru] = @ID
