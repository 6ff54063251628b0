SELECT e.[IDElementuRuchuMagazynowego]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[ElementBiblioteki] b ON b.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND b.[IDBiblioteki] = @LibID
  AND ISNULL(e.[Zmodyfikowano], e.[Utworzono]) >= DATEADD(minute, -1, @TimeStamp)
ORDER BY e.[IDElementuRuchuMagazynowego]
