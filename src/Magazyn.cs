/*
 * Holds warehouse records and a static hub that tracks the currently open warehouse and broadcasts
 * data-change notifications. Magazyn carries one warehouse's id, name, symbol and negative-stock
 * flag. Magazyny keeps the current warehouse, runs a licence check through KA when one is selected
 * outside local database mode, and raises ZmianaAktualnegoMagazynu after every assignment. The
 * Odswiez methods let any screen that changed movements, document elements, goods or contractors
 * raise the matching static event, so that other subscribers can reload. RuchyMagazynowe turns the
 * document types held by DocumentTypeManager into templates keyed by movement kind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Logika.Managers;

namespace magazyn
{
    /// <summary>
    /// One warehouse as a plain mutable record; the constructor does not set the negative-stock
    /// flag, so it starts false.
    /// </summary>
    public class Magazyn
    {
        #region Pola
        private string nazwa;
        private int id;
        private string symbol;
        private bool m_negativeStock;
        #endregion

        #region Pola poprzez właściwości
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public bool NegativeStock
        {
            get { return m_negativeStock; }
            set { m_negativeStock = value; }
        }
        #endregion

        #region Konstruktor
        public Magazyn(int _id, string _nazwa, string _symbol)
        {
            id = _id;
            nazwa = _nazwa;
            symbol = _symbol;
        }
        #endregion

        #region Przesłonięte metody
        /// <summary>
        /// Yields the numeric Id as text, not the name: a warehouse with Id 3 prints as "3"
        /// wherever ToString is used.
        /// </summary>
        public override string ToString()
        {
            return id.ToString();
        }
        #endregion

        #region Metody
        /// <summary>
        /// Negative stock needs both the global Ustawienia.AllowNegativeStock switch and this
        /// warehouse's own flag. When the global switch is false the result is false whatever
        /// NegativeStock holds; when it is true the result is NegativeStock.
        /// </summary>
        public bool IsNegativeStockSupported()
        {
            if (!Ustawienia.AllowNegativeStock)
                return false;

            return NegativeStock;
        }
        #endregion
    }

    /// <summary>
    /// Static state shared by the whole process: one current warehouse and the change-notification
    /// events, so every caller reading CurrentWarehouseID or subscribing here sees the same values.
    /// </summary>
    public static class Magazyny
    {
        #region Pola
        static List<Magazyn> listaMagazynow;
        static Magazyn aktualnyMagazyn;
        #endregion

        #region Definicje eventów
        public delegate void ZmodyfikowanoDaneRuchowDelegate(object sender, ZmodyfikowanoDaneRuchowEventArgs e);
        public delegate void ZmodyfikowanoDaneElementowDelegate(object sender, ZmodyfikowanoDaneElementowEventArgs e);
        public delegate void ZmodyfikowanoDaneTowarowDelegate(object sender, ZmodyfikowanoDaneTowarowEventArgs e);
        public delegate void ZmodyfikowanoDaneKontrahentowDelegate(object sender, ZmodyfikowanoDaneKontrahentowEventArgs e);

        public static event ZmodyfikowanoDaneRuchowDelegate ZmodyfikowanoDaneRuchowEvent;
        public static event ZmodyfikowanoDaneElementowDelegate ZmodyfikowanoDaneElementowEvent;
        public static event ZmodyfikowanoDaneTowarowDelegate ZmodyfikowanoDaneTowarowEvent;
        public static event ZmodyfikowanoDaneKontrahentowDelegate ZmodyfikowanoDaneKontrahentowEvent;

        public static event EventHandler ZmianaAktualnegoMagazynu;

        /// <summary>
        /// The setter stores the value, then runs the licence check, then notifies, so handlers
        /// read the final value, which may already be null again.
        /// </summary>
        public static Magazyn AktualnyMagazyn
        {
            get
            {
                return aktualnyMagazyn;
            }
            set
            {
                aktualnyMagazyn = value;

                //Sprawdzamy licencję poza trybem lokalnym
                if ((aktualnyMagazyn != null) && 
                    UstawieniaSieci.GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB)
                {
                    // When KA.UruchomLicencje() returns false, KA.BrakLicencji() runs and the
                    // selection is undone; the change event below still fires, now with
                    // AktualnyMagazyn null. Assigning null skips the check entirely.
                    if (!KA.UruchomLicencje())
                    {
                        KA.BrakLicencji();
                        aktualnyMagazyn = null;
                    }
                }

                //Powiadom zainteresowane
                if (ZmianaAktualnegoMagazynu != null)
                {
                    // Raised on every assignment, including null and re-assigning the same
                    // warehouse; the sender is a fresh object, not the warehouse.
                    ZmianaAktualnegoMagazynu(new Object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// -1 stands for no open warehouse, so callers must not treat it as a real Id.
        /// </summary>
        public static int CurrentWarehouseID
        {
            get
            {
                if (AktualnyMagazyn == null)
                    return -1;

                return AktualnyMagazyn.Id;
            }
        }


        /// <summary>
        /// Returns an empty string, not null, when no warehouse is open.
        /// </summary>
        public static string CurrentWarehouseName
        {
            get
            {
                if (AktualnyMagazyn == null)
                    return "";

                return AktualnyMagazyn.Nazwa;
            }
        }

        #endregion

        #region Konstruktor statyczny
        /// <summary>
        /// Runs on first use of Magazyny. A failure while loading document types is only traced, so
        /// the class still initialises with no current warehouse, and RuchyMagazynowe reflects
        /// whatever types DocumentTypeManager holds.
        /// </summary>
        static Magazyny()
        {
            listaMagazynow = new List<Magazyn>();
            aktualnyMagazyn = null;

            try
            {
                WczytajUstawienia();
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Błąd podczas wczytywania ustawień typów dokumentów (ignoruję): " + e);
            }
        }
        #endregion

        /// <summary>
        /// Reloads document types; later reads of RuchyMagazynowe pick up the new set because that
        /// property rebuilds its dictionary on each read.
        /// </summary>
        public static void WczytajUstawienia()
        {
            DocumentTypeManager.Instance.ReloadDocumentTypes();
        }

        /// <summary>
        /// Rodzaje ruchów magazynowych z ich nazwą, skrótem, nazwą w bazie i wzorcem numeracji,
        /// wg typów dokumentów wczytanych z bazy (DocumentTypeManager). Zbudowane na nowo przy
        /// każdym odczycie, więc zawsze zgodne z ostatnio wczytanymi typami.
        /// </summary>
        public static Dictionary<RodzajRuchowMagazynowych, Logika.Model.Documents.DocumentTemplate> RuchyMagazynowe
        {
            get
            {
                var ruchy = new Dictionary<RodzajRuchowMagazynowych, Logika.Model.Documents.DocumentTemplate>();
                foreach (Logika.Model.Documents.DocumentType type in DocumentTypeManager.Instance.Types)
                {
                    // Types whose Id is not a defined RodzajRuchowMagazynowychEnum value are
                    // skipped, so a type with an unknown Id in the database gets no entry.
                    if (!Enum.IsDefined(typeof(RodzajRuchowMagazynowychEnum), type.Id))
                        continue;
                    var rodzaj = (RodzajRuchowMagazynowych)type.Id;
                    // Indexer assignment: if two types share an Id, the later one in Types
                    // replaces the earlier instead of throwing as Add would.
                    ruchy[rodzaj] = new Logika.Model.Documents.DocumentTemplate(rodzaj, type.Name, type.ShortName, type.Id, type.DbName)
                    {
                        NameTemplate = type.NumberTemplate
                    };
                }
                return ruchy;
            }
        }

        #region Metody
        public static bool isZmianaAktualnegoMagazynuNull()
        {
            return ZmianaAktualnegoMagazynu == null;
            
        }

        /// <summary>
        /// Each Odswiez method raises its event only when someone is subscribed; handlers run
        /// synchronously on the caller's thread before the method returns.
        /// </summary>
        public static void OdswiezDaneRuchowMagazynowych(object sender, RRM ruch)
        {
            if (ZmodyfikowanoDaneRuchowEvent != null)
                ZmodyfikowanoDaneRuchowEvent(sender, new ZmodyfikowanoDaneRuchowEventArgs(ruch));
        }

        /// <summary>
        /// docID and czyDodano go straight into the event args so listeners can tell which document
        /// changed and whether an element was added.
        /// </summary>
        public static void OdswiezDaneElementow(object sender, int docID, RRM ruch, bool czyDodano)
        {
            if (ZmodyfikowanoDaneElementowEvent != null)
                ZmodyfikowanoDaneElementowEvent(sender, new ZmodyfikowanoDaneElementowEventArgs(docID, ruch, czyDodano));
        }

        /// <summary>
        /// The three OdswiezDaneTowarow overloads differ only in how much detail reaches
        /// ZmodyfikowanoDaneTowarowEventArgs: none, the added flag, or the flag plus an id.
        /// </summary>
        public static void OdswiezDaneTowarow(object sender)
        {
            if (ZmodyfikowanoDaneTowarowEvent != null)
                ZmodyfikowanoDaneTowarowEvent(sender, new ZmodyfikowanoDaneTowarowEventArgs());
        }

        public static void OdswiezDaneTowarow(object sender, bool czyDodanoTowar)
        {
            if (ZmodyfikowanoDaneTowarowEvent != null)
                ZmodyfikowanoDaneTowarowEvent(sender, new ZmodyfikowanoDaneTowarowEventArgs(czyDodanoTowar));
        }

        public static void OdswiezDaneTowarow(object sender, bool czyDodanoTowar, int id)
        {
            if (ZmodyfikowanoDaneTowarowEvent != null)
                ZmodyfikowanoDaneTowarowEvent(sender, new ZmodyfikowanoDaneTowarowEventArgs(czyDodanoTowar, id));
        }

        /// <summary>
        /// Contractor counterpart of the goods overloads; the second overload also passes the id of
        /// the added contractor.
        /// </summary>
        public static void OdswiezDaneKontrahentow(object sender, bool czyDodanoKontrahenta)
        {
            if (ZmodyfikowanoDaneKontrahentowEvent != null)
                ZmodyfikowanoDaneKontrahentowEvent(sender, new ZmodyfikowanoDaneKontrahentowEventArgs(czyDodanoKontrahenta));
        }

        public static void OdswiezDaneKontrahentow(object sender, bool czyDodanoKontrahenta, int dodanyKontrahent)
        {
            if (ZmodyfikowanoDaneKontrahentowEvent != null)
                ZmodyfikowanoDaneKontrahentowEvent(sender, new ZmodyfikowanoDaneKontrahentowEventArgs(czyDodanoKontrahenta, dodanyKontrahent));
        }
        #endregion
    }
}
