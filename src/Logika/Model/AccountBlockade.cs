using System.Text.RegularExpressions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Ograniczenie dokumentów dla określonej wartości pola konta.
    /// </summary>
    class AccountBlockade
    {
        /// <summary>
        /// ID Bazy.
        /// </summary>
        internal int ID { get; set; } = -1;

        /// <summary>
        /// Nazwa ograniczenia.
        /// </summary>
        internal string Name { get; set; }
        
        /// <summary>
        /// Lista ID typów dokumentów występujących na magazynach ograniczenia.
        /// </summary>
        internal string Types { get; set; }
        
        /// <summary>
        /// Komunikat, który zostanie wyświetlony gdy dokument z powyższymi typami zostanie wystawiony dla konta ograniczeniem.
        /// </summary>
        internal string Message { get; set; }
        
        /// <summary>
        /// Nazwa kolumny z tabeli KONTR, dla której ta ograniczenie dotyczy.
        /// Np. 'Nip', 'Bank'
        /// </summary>
        internal string AccountField { get; set; }
        
        /// <summary>
        /// Wartość kolumny Nazwa z LOMAGOGRAN, dla której to ograniczenie dotyczy.
        /// Np. '8971234560'
        /// </summary>
        internal string AccountFieldValue { get; set; }

        /// <summary>
        /// Sprawdza czy podany typ występuej na magazynach tego ograniczenia
        /// </summary>
        /// <param name="type">Typ dokumentu.</param>
        /// <returns>True jeżeli dokument o podanym typie występuje na magazynach tego ograniczenia.</returns>
        internal bool ContainsType(RRM type)
        {
            // Types holds IDs each wrapped in single spaces, e.g. " 3  12 "; requiring whitespace
            // on both sides keeps ID 1 from matching inside 12.
            var typeID = DocumentTypeManager.Instance[type].Id;
            
            // When Types is null, IsMatch throws.
            return new Regex("\\s" + typeID + "\\s").IsMatch(Types);
        }

        /// <summary>
        /// Dodaje typ podanego dokumentu do listy ID typów dla tego ograniczenia.
        /// </summary>
        /// <param name="type">Typ do dodania.</param>
        internal void AddBlockingType(RRM type)
        {
            if (!ContainsType(type))
            {
                // Adds a leading and a trailing space so the next ID gets its own separator; two
                // neighbouring IDs therefore sit two spaces apart.
                Types += " " + DocumentTypeManager.Instance[type].Id + " ";
            }
        }

        /// <summary>
        /// Usuwa wszytkie typy ograniczonych dokumentów z ograniczenia. Wykorzystać przed metodą UpdateBlockade().
        /// </summary>
        internal void ClearBlockingTypes()
        {
            // An empty string rather than null, so ContainsType and AddBlockingType keep working
            // afterwards.
            Types = "";
        }
    }
}
