SELECT [IDElementuBiblioteki], [IDBiblioteki], [IDTowaru], [Ilosc], [Cena], [CenaZakupu]
FROM [dbo].[ElementBiblioteki] WHERE [IDElementuBiblioteki] = @ElementID;
