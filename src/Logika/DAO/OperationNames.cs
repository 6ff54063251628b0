/*
 * Holds the fixed operation labels that permission checks look up by name, and builds add, edit
 * and delete labels for a document type from a Polish verb plus a short document name. The
 * constants cover articles, contractors, document kinds, document statuses, date changes and
 * settings. The static methods take an RRM document type, and GetPermissionTypeShortDocName
 * supplies the short name: a few types are spelled out here, and the rest come from
 * DocumentTypeManager.
 */
using magazyn.Logika.Helpers;
using System;

namespace magazyn.Logika.DAO
{
    public class OperationNames
    {
        #region artykoy
        public const string AddArticle = "Dodaj Towar";
        public const string EditArticle = "Edytuj Towar";
        public const string DeleteArticle = "Usuń Towar";
        public const string ArticleHistory = "Historia towaru";
        #endregion artykoy

        #region Kontrahenci
        public const string Suppliers = "Dostawcy";
        public const string Employees = "Pracownicy";
        public const string Customers = "Odbiorcy";
        public const string DodajKontrahenta = "Dodaj kontrahenta";
        public const string EdytujKontrahenta = "Edytuj kontrahenta";
        #endregion Kontrahenci

        #region Documents
        public const string DodajWZ = "Dodaj WZ";
        public const string DodajFV = "Dodaj FV";
        public const string DodajPZ = "Dodaj PZ";
        /// <summary>
        /// Spelled with a lowercase k: GetAddDocumentOperationName(RRM.ZwrotDoDostawcy) builds the
        /// same text, "Dodaj kPZ".
        /// </summary>
        public const string DodajKPZ = "Dodaj kPZ";
        public const string DodajPrzecene = "Dodaj Przecenę";
        public const string DodajRW = "Dodaj RW";
        public const string DodajPW = "Dodaj PW";
        public const string DodajFK = "Dodaj FK";
        public const string DodajParK = "Dodaj ParK";
        public const string DodajFZ = "Dodaj FZ"; //Dostawa
        public const string DodajZO = "Dodaj ZO"; //Zamówienie odbiorcy
        public const string DodajZD = "Dodaj ZD"; //Zamówienie do dostawcy
        public const string DodajPRO = "Dodaj PRO"; //Proforma
        public const string DodajPAR = "Dodaj PAR"; //Paragon
        public const string DodajFVZ = "Dodaj FVZ"; //Faktura Vat Zaliczkowa
        public const string DodajKP = "Dodaj KP"; //Kasa przyjmie
        public const string DodajBP = "Dodaj BP"; //Bank przyjmie
        public const string DodajKW = "Dodaj KW"; //Kasa wyda
        public const string DodajBW = "Dodaj BW"; //Bank wyda
        public const string DodajBO = "Dodaj BO"; //obliczenia bilansu otwarcia
        public const string DodajMM = "Dodaj MM";
        public const string DodajZL = "Dodaj ZL";
        public const string DodajZNS = "Dodaj ZNS"; //Na straty
        public const string DodajKM = "Dodaj KM"; //Korekta magazynowa
        public const string DodajWY = "Dodaj WY"; //Wydanie
        public const string DodajRZ = "Dodaj RZ";

        public const string EdytujBO = "Edytuj BO";
        public const string EdytujMM = "Edytuj MM";
        #endregion

        #region Statusy dokumentów
        public const string DocumentStatusEdit = "Edycja statusów dokumentów";
        #endregion Statusy dokumentów

        #region Zmiana daty dokumentów
        public const string ZmianaDaty = "Zmiana daty dokumentów";
        #endregion Zmiana daty dokumentów

        #region Ustawienia
        /// <summary>
        /// Unlike the other labels, this value equals its own identifier.
        /// PermissionsDAO.ShowUserDocsOnly passes the same literal to IsSettingAllowed, so the two
        /// texts must stay identical.
        /// </summary>
        public const string ShowAllUsersDocuments = "ShowAllUsersDocuments";
        public const string ReceiveDocsFromPEF = "Odbieranie dokumentów z PEF";
        public const string OptymalizacjaDB = "Optymalizacja bazy danych";
        public const string CreateDbBackup = "Archiwizacja (utworzenie kopii zapasowej)";
        public const string SendingInvoicesToKSEF = "Wysyłanie faktur do KSeF";

        public const string RaisingAccountCreditLimit = "RaisingAccountCreditLimit";
        #endregion Ustawienia

        #region Dokumenty

        /// <summary>
        /// Example: RRM.Korekta gives "Usuń Korektę". The short name comes from
        /// GetPermissionTypeShortDocName, as it does for edit and add.
        /// </summary>
        public static string GetDeleteDocumentOperationName(RRM docType)
        {
            return "Usuń " + GetPermissionTypeShortDocName(docType);
        }

        public static string GetEditDocumentOperationName(RRM docType)
        {
            return "Edytuj " + GetPermissionTypeShortDocName(docType);
        }
        
        /// <summary>
        /// Remanent and ArkuszSpisowy get fixed labels without the "Dodaj " prefix. Every other
        /// type yields "Dodaj " plus the short name; for example, RRM.Przecena gives "Dodaj
        /// Przecenę", which equals DodajPrzecene. PermissionsDAO.GetDocumentMenuID looks up menu
        /// entries by this exact text, so changing a label changes which entry is found.
        /// </summary>
        public static string GetAddDocumentOperationName(RRM docType)
        {
            if (docType == RRM.Remanent)
                return "Utwórz nowy remanent";
            if (docType.Equals(RRM.ArkuszSpisowy))
                return "Arkusze spisowe";
            return "Dodaj " + GetPermissionTypeShortDocName(docType);
        }

        /// <summary>
        /// Korekta and Przecena are given in the grammatical form used after the verb, and the two
        /// return types get fixed codes. All other types fall through to the DBShortName that
        /// DocumentTypeManager holds for the type.
        /// </summary>
        private static string GetPermissionTypeShortDocName(RRM docType)
        {
            if (docType == RRM.Korekta)
                return "Korektę";
            if (docType == RRM.Przecena)
                return "Przecenę";
            if (docType == RRM.ZwrotDoDostawcy)
                return "kPZ";
            if (docType == RRM.ZwrotOdOdbiorcy)
                return "kWZ";
            return Managers.DocumentTypeManager.Instance[docType].DBShortName;
        }

        #endregion
    }

}
