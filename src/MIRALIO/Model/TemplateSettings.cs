/*
 * Holds the settings for one printout that template items read while rendering: document language,
 * currency IDs, visibility of roundings, per-table column filters, and the print or PDF target
 * objects shared by the templates of one printout. Most members are plain properties. The logic
 * lies in three places: resolving the currency ID to a Currency object, raising LanguageChanged
 * only when the language really changes, and looking up filtered columns by table name. The
 * constructors differ in how they pick the currency: three take the default currency's ID, and the
 * other two use the value passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.DAO;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.Logika.Helpers;

namespace magazyn.MIRALIO.Model
{
    public class TemplateSettings
    {
        /// <summary>
        /// Returns selected currency
        /// </summary>
        [Browsable(false)]
        public Currency Currency
        {
            get
            {
                Currency result;
                // -1 means no explicit currency and selects the application default; any other ID
                // is looked up through CurrencyDAO.
                if (m_currencyID == -1)
                    result = Ustawienia.DefaultCurrency;
                else
                    result = CurrencyDAO.Instance.GetCurrency(m_currencyID);

                // If the chosen source returns null, a new Polish zloty Currency (symbol zł, short
                // name PLN) is built on each call instead of returning null.
                if (result == null)
                {
                    result = new Currency();
                    result.Symbol = "zł";
                    result.Name = "Polski złoty";
                    result.ShortName = "PLN";
                }

                return result;
            }
        }

        [Browsable(false)]
        public List<String> TranslatedColumns
        {
            get
            {
                // Returns a new list each time, so callers may change it without affecting the
                // fixed m_translatedColumns array.
                return new List<String>(m_translatedColumns);
            }
        }

        /// <summary>
        /// Kolumny, które odfiltrowujemy.
        /// </summary>
        public System.Collections.Generic.Dictionary<String, List<String>> FilteredColumns
        {
            // Keys are table names and values are the column names filtered for that table; only
            // code in the same assembly can replace the whole dictionary.
            get;
            internal set;
        } = new Dictionary<String, List<String>>();

        /// <summary>
        /// Język dokumentów.
        /// </summary>
        [TypeConverter(typeof(MIRALIO.UI.Controls.PropertyGrid.LanguageStringConverter))]
        [LocalizedDisplayName("Język")]
        public string Language
        {
            get
            {
                return m_language;
            }
            set
            {
                String oldValue = m_language;
                m_language = value;
                // The values are compared with string equality, so assigning the same text again
                // raises no event; a real change invokes LanguageChanged with this object as
                // sender.
                if (oldValue != m_language)
                {
                    if (LanguageChanged != null)
                    {
                        LanguageChanged.Invoke(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Czy zaokrąglenia kwot na dokumencie są widoczne
        /// </summary>
        [Browsable(false)]
        public bool AllowShowRoundingsOnReports
        {
            get
            {
                return m_allowShowRoundingsOnReports;
            }
            set
            {
                m_allowShowRoundingsOnReports = value;
            }
        }

        [Browsable(false)]
        public bool UseCommonPdfDocument
        {
            get
            {
                return m_useCommonPdfDocument;
            }
            set
            {
                m_useCommonPdfDocument = value;
            }
        }

        /// <summary>
        /// Wspólny dokument PDF.
        /// </summary>
        [Browsable(false)]
        public PdfSharp.Pdf.PdfDocument PdfDocument
        {
            get
            {
                return m_pdfDocument;
            }
            set
            {
                m_pdfDocument = value;
            }
        }

        /// <summary>
        /// Dokument do wydruku.
        /// </summary>
        [Browsable(false)]
        public PrintDocument Document
        {
            get
            {
                return m_document;
            }
            set
            {
                m_document = value;
            }
        }

        /// <summary>
        /// Does this printout contain more than one template
        /// </summary>
        [Browsable(false)]
        public bool MultipleTemplates
        {
            get
            {
                return m_multipleTemplates;
            }
            set
            {
                m_multipleTemplates = value;
            }
        }

        /// <summary>
        /// Czy obecny wydruk zawiera kolejne podstrony
        /// </summary>
        [Browsable(false)]
        public bool HasMoreTemplates
        {
            get
            {
                return m_hasMoreTemplates;
            }
            set
            {
                m_hasMoreTemplates = value;
            }
        }

        /// <summary>
        /// Strony podglądu kolejnych szablonów złożonego wydruku.
        /// </summary>
        [Browsable(false)]
        public List<PreviewPageInfo> PreviewPages { get; } = new List<PreviewPageInfo>();

        [Browsable(false)]
        public System.Drawing.Printing.PrintController SavedPrintController
        {
            get
            {
                return m_savedPrintController;
            }
            set
            {
                m_savedPrintController = value;
            }
        }

        /// <summary>
        /// Czy podmieniać symbole kwot
        /// </summary>
        [Browsable(false)]
        public bool InjectCurrencySymbols
        {
            get
            {
                return m_injectCurrencySymbols;
            }
            set
            {
                m_injectCurrencySymbols = value;
            }
        }

        /// <summary>
        /// ID waluty
        /// </summary>
        [Browsable(false)]
        public int CurrencyID
        {
            get
            {
                return m_currencyID;
            }
            set
            {
                m_currencyID = value;
            }
        }

        /// <summary>
        /// ID waluty VATowskiej
        /// </summary>
        [Browsable(false)]
        public int VatCurrencyID
        {
            get
            {
                return m_vatCurrencyID;
            }
            set
            {
                m_vatCurrencyID = value;
            }
        }

        public event EventHandler LanguageChanged;

        private String m_language;
        private bool m_allowShowRoundingsOnReports = true;
        private bool m_useCommonPdfDocument;
        private PdfSharp.Pdf.PdfDocument m_pdfDocument;
        private System.Drawing.Printing.PrintDocument m_document;
        private bool m_multipleTemplates;
        private bool m_hasMoreTemplates;
        private System.Drawing.Printing.PrintController m_savedPrintController;
        private bool m_injectCurrencySymbols;
        /// <summary>
        /// -1 is the value the Currency getter treats as "use the default currency"; constructors
        /// that call InitCurrency replace it with the default currency's real ID.
        /// </summary>
        private int m_currencyID = -1;
        /// <summary>
        /// Kept apart from m_currencyID and starts at -1; this class reads it only through
        /// VatCurrencyID.
        /// </summary>
        private int m_vatCurrencyID = -1;

        private String[] m_translatedColumns = new String[]
        {
            "Rodzaj ruchu magazynowego"
        };

        /// <summary>
        /// Uses the default currency and takes the language from T.Language.
        /// </summary>
        public TemplateSettings()
        {
            InitCurrency();
            m_language = T.Language;
        }

        public TemplateSettings(String lang)
        {
            InitCurrency();
            m_language = lang;
        }

        public TemplateSettings(String lang, bool allowShowRoundingsOnDocs)
        {
            // Because InitCurrency runs first, the currency is the default one, while the language
            // and the roundings flag come from the arguments.
            InitCurrency();
            // The lang argument sets the document language.
            m_language = lang;
            m_allowShowRoundingsOnReports = allowShowRoundingsOnDocs;
            
        }
        /// <summary>
        /// Unlike the constructors above, this one skips InitCurrency and takes the currency ID
        /// from curr, so curr must not be null.
        /// </summary>
        public TemplateSettings(String lang, bool allowShowRoundingsOnDocs,Currency curr)
        {
            m_language = lang;
            m_allowShowRoundingsOnReports = allowShowRoundingsOnDocs;
            m_currencyID = curr.ID;
        }

        /// <summary>
        /// Stores currID without checking it; passing -1 makes the Currency getter fall back to the
        /// default currency.
        /// </summary>
        public TemplateSettings(String lang, bool allowShowRoundingsOnDocs, int currID)
        {
            m_language = lang;
            m_allowShowRoundingsOnReports = allowShowRoundingsOnDocs;
            m_currencyID = currID;
        }

        private void InitCurrency()
        {
            // Copies the default currency's ID when the object is built, so a later change of the
            // default does not reach an existing instance.
            m_currencyID = Ustawienia.DefaultCurrency.ID;
        }

        internal void SetFilteredColumns(String tableName, List<string> columns)
        {
            // Overwrites any list already stored for tableName; the list is kept by reference, not
            // copied.
            FilteredColumns[tableName] = columns;
        }

        internal bool IsColumnFiltered(string tableName, string column)
        {
            // Both conditions must hold: a table with no entry never has a filtered column, and
            // otherwise the column must be found in that table's list by ContainsNoCase.
            if (FilteredColumns.ContainsKey(tableName) &&
                FilteredColumns[tableName].ContainsNoCase(column))
            {
                return true;
            }

            return false;
        }
    }
}
