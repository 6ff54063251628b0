/*
 * Translates user-interface text from Polish source strings into the current language by walking
 * forms, controls, menus, tool strips, grids and list views and passing each text through R. R
 * first asks the shared LangDictionary, which loads resource rows from the database when connected
 * or from an embedded spreadsheet otherwise. It then queries the database directly and, in a
 * foreign version, falls back to English. Assigning Language raises LanguageChanged and rewrites
 * the user's saved grid column names so that untouched ones follow the new language. The
 * dictionary and the NL-support flag are cached in static state, and the flag is reset whenever
 * the connection string changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.Forms.Base;


namespace magazyn
{
    public class T
    {
        public static readonly string PL = "PL";
        public static readonly string EN = "EN";
        public static readonly string LT = "LT";
        public static readonly string RU = "RU";
        public static readonly string NL = "NL";
        public static readonly string CZ = "CZ";
        public static readonly string DE = "DE";
        public static readonly string RO = "RO";
        public static readonly string BG = "BG";

        /// <summary>
        /// Single dictionary shared by every call to R; it loads itself lazily on the first lookup.
        /// </summary>
        private static LangDictionary m_dict = new LangDictionary();
        /// <summary>
        /// Null means not yet chosen; the getter then fills it with a default.
        /// </summary>
        private static string _language = null;
        /// <summary>
        /// Cached answer of IsNLVersionSupported: -1 not yet asked, 0 no, 1 yes.
        /// </summary>
        private static int m_isNLVersionSupported = -1;

        public static string Language
        {
            get
            {
                // The first read picks EN for a foreign version and PL otherwise; later reads
                // return the stored value.
                if (_language == null)
                {
                    if (Program.IsForeignVersion())
                        _language = EN;
                    else
                        _language = PL;
                }
                return _language;
            }
            set
            {
                // Read before the new value is stored so the two can be compared; this call is
                // outside the try block, so its exceptions reach the caller.
                String previousLanguage = UserDAO.Instance.GetLanguageForUser(Ustawienia.IdUzytkownika);
                // Stored before the event fires, so handlers that read Language already see the
                // new value.
                _language = value;
                // Exceptions thrown by event handlers or by UpdateDB are caught and discarded, so
                // they never leave the setter.
                try
                {
                    if (LanguageChanged != null)
                        LanguageChanged(null, new EventArgs());
                    // Grid settings are rewritten only when the language saved for the user
                    // differs from the new value; otherwise only the event is raised.
                    if (previousLanguage != value)
                        UpdateDB(previousLanguage);
                }
                catch { }
            }
        }
        public static int LanguageID
        {
            get
            {
                // Looks the current code up in the Languages table on every read, with nothing
                // cached; a result of -1 is mapped to 1, so an unknown code yields ID 1.
                int langID = db.SqlIntQ("SELECT [IDLanguage] FROM [Languages] WHERE [Code] = @Code",
                    new SqlParameter("@Code", Language)
                );
                if (langID == -1) return 1;
                else return langID;
            }
        }

        /// <summary>
        /// Hooks connection changes so that the cached NL flag is asked again against the new
        /// database.
        /// </summary>
        static T()
        {
            UstawieniaSieci.ConnectionStringChanged += UstawieniaSieci_ConnectionStringChanged;
        }

        static void UstawieniaSieci_ConnectionStringChanged(object sender, EventArgs e)
        {
            m_isNLVersionSupported = -1;
        }

        #region EVENTS
        /// <summary>
        /// Raised with a null sender each time Language is assigned, even when the value does not
        /// change.
        /// </summary>
        public static event EventHandler<EventArgs> LanguageChanged = null;
        #endregion

        #region LOGIC

        /// <summary>
        /// These overloads assume the texts are still in Polish, the language of the dictionary
        /// keys.
        /// </summary>
        public static void Translate(Form f, ToolTip tooltip) { Translate(f, tooltip, PL); }
        public static void Translate(Form f) { Translate(f, null, PL); }
        public static void Translate(Form f, string prevLang) { Translate(f, null, prevLang); }
        /// <summary>
        /// For a SelvaRioForm, the language the form was last translated into overrides prevLang, and
        /// a form already in the current language is skipped. This keeps the texts from being
        /// translated twice.
        /// </summary>
        public static void Translate(Form f, ToolTip tooltip, string prevLang)
		{
            if (f is SelvaRioForm)
            {
                prevLang = ((SelvaRioForm)f).Language;
                if (prevLang == T.Language)
                    return;
            }
            
			// The form caption is translated separately because it is not part of Controls.
			f.Text = R(f.Text, Language, prevLang);
			Translate(f.Controls, tooltip, prevLang);
            if (f is SelvaRioForm)
                ((SelvaRioForm)f).Language = T.Language;
		}
        public static void Translate(Control.ControlCollection controls) { Translate(controls, null, PL); }
        public static void Translate(Control.ControlCollection controls, ToolTip tooltip) { Translate(controls, tooltip, PL); }
        public static void Translate(Control.ControlCollection controls, ToolTip tooltip, string previousLanguage)
        {
            // Nothing to do when the texts are already in the target language; this check is
            // repeated at each level of recursion.
            if (Language == previousLanguage)
                return;

            foreach (Control c in controls)
            {
                // MenuStrip derives from ToolStrip, so a MenuStrip passes both this check and the
                // next; TranslateToolStrip only handles button items, so menu texts are not
                // translated twice.
                if (c is MenuStrip)
                {
                    TranslateMenuStrip((c as MenuStrip).Items, previousLanguage);
                }

                if (c is ToolStrip)
                {
                    TranslateToolStrip(c as ToolStrip, previousLanguage);
                }

                if (c is DataGridView)
                {
                    TranslateDataGridView(c as DataGridView, previousLanguage);
                }

                if (c is ListView)
                {
                    TranslateListView(c as ListView, previousLanguage);
                }

                // Each listed type has its Text replaced; for a TextBox this replaces the content
                // the user sees as well.
                if (c is TextBox || c is Label || c is CheckBox || c is GroupBox || c is RadioButton || c is TabPage)
                {
                    c.Text = R(c.Text, Language, previousLanguage);
                }

                if (c is Button)
                {
                    c.Text = R(c.Text, Language, previousLanguage);
                }

                if (tooltip != null)
                {
                    string tip = tooltip.GetToolTip(c);
                    if (!String.IsNullOrEmpty(tip))
                    {
                        // Text from the first '[' on is dropped and the rest is trimmed before
                        // translation, so "Zapisz [F2]" becomes the translation of "Zapisz" and
                        // the bracketed part is not restored.
                        int inx = tip.IndexOf("[");
                        if (inx == -1)
                        {
                            tooltip.SetToolTip(c, R(tip, Language, previousLanguage));
                        }
                        else
                        {
                            tip = tip.Substring(0, inx);
                            tip = tip.Trim();
                            tooltip.SetToolTip(c, R(tip, Language, previousLanguage));
                        }
                    }
                }

                // Recurses into child containers such as panels and group boxes, so nested
                // controls at any depth are reached.
                if (c.Controls.Count > 0)
                {
                    Translate(c.Controls, tooltip, previousLanguage);
                }
            }
        }

        /// <summary>
        /// No language check here; the only caller has already returned when the languages match.
        /// </summary>
        static void TranslateListView(ListView listView, string previousLanguage)
        {
            foreach (var columnHeader in listView.Columns.Cast<ColumnHeader>())
            {
                columnHeader.Text = R(columnHeader.Text, Language, previousLanguage);
            }
        }

        static void TranslateDataGridView(DataGridView dgv, string previousLanguage)
        {
            foreach (var column in dgv.Columns.Cast<DataGridViewColumn>())
            {
                column.HeaderText = R(column.HeaderText, Language, previousLanguage);
            }
        }

        public static void TranslateMenuStrip(ToolStripItemCollection menuItems)
        {
            TranslateMenuStrip(menuItems, PL);
        }
        /// <summary>
        /// ToolStripMenuItem is also a ToolStripDropDownItem, so each menu item gets its own text
        /// translated first and then its submenu, to any depth.
        /// </summary>
        public static void TranslateMenuStrip(ToolStripItemCollection menuItems, string previousLanguage)
        {
            if (Language == previousLanguage)
                return;

            foreach (var mnitem in menuItems)
            {
                if (mnitem is ToolStripMenuItem)
                {
                    (mnitem as ToolStripMenuItem).Text = R((mnitem as ToolStripMenuItem).Text, Language, previousLanguage);
                }

                if (mnitem is ToolStripDropDownItem)
                {
                    TranslateMenuStrip((mnitem as ToolStripDropDownItem).DropDownItems, previousLanguage);
                }

            }
        }
        public static void TranslateToolStrip(ToolStrip tool, string previousLanguage)
        {
            if (Language == previousLanguage)
                return;

            foreach (var mnitem in tool.Items)
            {
                // Drop-down buttons get their items, tooltip and text translated.
                if (mnitem is ToolStripDropDownButton)
                {
                    TranslateMenuStrip((mnitem as ToolStripDropDownButton).DropDownItems, previousLanguage);
                    (mnitem as ToolStripDropDownButton).ToolTipText = R((mnitem as ToolStripDropDownButton).ToolTipText, Language, previousLanguage);
                    (mnitem as ToolStripDropDownButton).Text = R((mnitem as ToolStripDropDownButton).Text, Language, previousLanguage);
                }

                // Only the drop-down items of a split button are translated; its own Text is left
                // as it is.
                if (mnitem is ToolStripSplitButton)
                {
                    TranslateMenuStrip((mnitem as ToolStripSplitButton).DropDownItems, previousLanguage);
                }

                if (mnitem is ToolStripButton)
                {
                    (mnitem as ToolStripButton).Text = R((mnitem as ToolStripButton).Text, Language, previousLanguage);
                    if (!string.IsNullOrEmpty((mnitem as ToolStripButton).ToolTipText))
                    {
                        // A tab splits the tooltip into a caption and a trailing part, and only
                        // the caption is translated and swapped in, so "Zapisz\tCtrl+S" keeps
                        // "\tCtrl+S"; Replace changes every occurrence of the caption text within
                        // the tooltip.
                        string[] splits = (mnitem as ToolStripButton).ToolTipText.Split('\t');
                        if (splits.Length > 1)
                        {
                            var tooltext = R(splits[0], Language, previousLanguage);
                            (mnitem as ToolStripButton).ToolTipText = (mnitem as ToolStripButton).ToolTipText.Replace(splits[0], tooltext);
                        }
                        else
                            (mnitem as ToolStripButton).ToolTipText = R((mnitem as ToolStripButton).ToolTipText, Language, previousLanguage);
                    }
                }
            }
        }

        public static string R(string pl) { return R(pl, Language); }
        /// <summary>
        /// Resolves a Polish string in three steps: the in-memory dictionary, then a database query
        /// through Select, then, in a foreign version with a target other than EN, a recursive call
        /// for English. Null or empty input and a PL target return the input unchanged.
        /// </summary>
        public static string R(string pl, string language)
        {
            if (string.IsNullOrEmpty(pl))
                return pl;
            if (language == PL)
                return pl;
            // Trimming and removing '&', the WinForms access-key marker, make the text match
            // stored keys, and every result, the fallback included, comes back without them. For
            // example, "&Plik " in DE with no match anywhere returns "Plik", or its English text
            // in a foreign version.
            pl = pl.Trim().Replace("&", "");

            string translation = m_dict.GetTranslation(pl, PL, language);
            if (string.IsNullOrEmpty(translation))
            {
                translation = Select(pl, language);
                if (string.IsNullOrEmpty(translation))
                {
                    if (Program.IsForeignVersion() && language != EN)
                        return R(pl, EN);
                    else
                        return pl;
                }
            }
            return translation;
        }
        /// <summary>
        /// Used when the texts are already in previousLanguage. A PL source goes to the
        /// two-argument overload; otherwise the dictionary is still searched with Polish keys, and
        /// only the database query uses previousLanguage as its source. There is no English
        /// fallback here, so a miss returns the cleaned word.
        /// </summary>
        public static string R(string word, string language, string previousLanguage)
        {
            if (previousLanguage == PL)
                return R(word, language);

            if (word == null || word == "" || language == previousLanguage)
                return word;
            word = word.Trim().Replace("&", "");
            string translation = m_dict.GetTranslation(word, PL, language);
            if (string.IsNullOrEmpty(translation))
            {
                translation = db.SqlString("Resources.Select.sql",
                    new SqlParameter("@dstLang", language),
                    new SqlParameter("@srcLang", previousLanguage),
                    new SqlParameter("@Word", word)
                );
                if (string.IsNullOrEmpty(translation))
                {
                    return word;
                }
            }
            return translation;
        }

        /// <summary>
        /// A lone "\n" is sent to the query as a literal backslash-n and decoded back in the
        /// result, so "Ilość\nsztuk" is sent as "Ilość\\nsztuk". Text containing "\r\n" is sent
        /// unchanged, and a newline only at index 0 does not trigger the encoding.
        /// </summary>
        private static string Select(string pl, string lang)
        {
            bool wasReplaced = false;
            if (pl.IndexOf("\n") > 0 && pl.IndexOf("\r\n") == -1)
            {
                pl = pl.Replace("\n", "\\n");
                wasReplaced = true;
            }
            Object oreturn = db.SqlObject("Resources.Select.sql",
                new SqlParameter("@Word", pl),
                new SqlParameter("@dstLang", lang),
                new SqlParameter("@srcLang", PL)
            );
            // A null or non-string result gives an empty string, which R treats as not found.
            if (oreturn != null && oreturn is string)
            {
                string retStr = (string)oreturn;
                if (wasReplaced)
                    retStr = retStr.Replace("\\n", "\n");
                return retStr;
            }

            return String.Empty;
        }
        private static string SelectEN(string pl)
        {
            bool wasReplaced = false;
            if (pl.IndexOf("\n") > 0 && pl.IndexOf("\r\n") == -1)
            {
                pl = pl.Replace("\n", "\\n");
                wasReplaced = true;
            }
            Object oreturn = db.SqlObject("Resources.SelectEN.sql", new SqlParameter("@PL", pl));
            if (oreturn != null && oreturn is string)
            {
                string retStr = (string)oreturn;
                if (wasReplaced)
                    retStr = retStr.Replace("\\n", "\n");
                return retStr;
            }

            return String.Empty;
        }

        /// <summary>
        /// Walks every saved grid setting of the current user and relabels column display names for
        /// the language just set; each row is deserialized, changed and written back in turn.
        /// </summary>
        private static void UpdateDB(string prevLang)
        {

            // GridSettings

            using (var data = new dbReader("GridSettings.SelectByUser.sql", new SqlParameter("@UserID", Ustawienia.IdUzytkownika)))
            {
                while (data.Read())
                {
                    int uid = data.ColumnInt("id");
                    string xml = data.Column("xml");
                    XmlSerializer ser = SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
                    StringReader reader = new StringReader(xml);
                    DataGridSettings settings = (DataGridSettings)ser.Deserialize(reader);
                    // A display name equal to the raw Name, or to the translation of Name in
                    // prevLang, is replaced by the translation in the new language, and any other
                    // display name is kept. For example, Name "Ilość" shown as its EN text, with
                    // prevLang EN and new language DE, becomes the DE text.
                    foreach (var p in settings.Properties)
                        if (p.Name == p.DisplayName)
                            p.DisplayName = T.R(p.Name);
                        else if (T.R(p.Name, prevLang) == p.DisplayName)
                            p.DisplayName = T.R(p.Name);

                    var sb = new StringBuilder();
                    var writer = new StringWriter(sb);
                    ser.Serialize(writer, settings);
                    xml = sb.ToString();

                    db.SqlNonQuery("GridSettings.Update.sql",
                        new SqlParameter("@xml", xml),
                        new SqlParameter("@ID", uid)
                    );
                }
            }
        }

        /// <summary>
        /// Queries once per connection; a result of -1 or 0 maps to unsupported, and any other
        /// value maps to supported.
        /// </summary>
        static internal bool IsNLVersionSupported()
        {
            if (m_isNLVersionSupported == -1)
            {
                int isSupported = db.SqlInt("Resources.IsNLVersionSupported.sql");
                if (isSupported == -1 || isSupported == 0)
                    m_isNLVersionSupported = 0;
                else
                    m_isNLVersionSupported = 1;
            }
            return m_isNLVersionSupported == 1;
        }

        static internal bool IsProperLang(string lang)
        {
            // Not cached: a query result of -1 raises an exception carrying db.LastError, and only
            // a result of 1 counts as a supported language.
            int isSupported = db.SqlInt("Languages.IsProperLang.sql", new SqlParameter("@Lang", lang));
            if (isSupported == -1)
                throw new Exception(db.LastError);
            return isSupported == 1;
        }

        #endregion
    }

    /// <summary>
    /// Maps text in one language to a resource row, and from there to the text in another language.
    /// </summary>
    class LangDictionary
    {
        /// <summary>
        /// Records where the current entries came from; DB is final, and Local is replaced by a
        /// database load once a connection exists.
        /// </summary>
        enum DictInitStatuses
        {
            Empty = 0x0,
            Local = 0x1,
            DB = 0x2
        };

        DictInitStatuses m_dictInitStatus = DictInitStatuses.Empty;
        /// <summary>
        /// Maps each resource ID to its row, which holds the text in every language.
        /// </summary>
        Dictionary<int, ResourceRow> m_mapIDToResourceRow = new Dictionary<int, ResourceRow>();

        /// <summary>
        /// One word-to-ID map per language, indexed by LangToInx; several words can point to one
        /// ID, and a repeated word keeps the ID of the last row loaded.
        /// </summary>
        Dictionary<string, int>[] m_mapsWordToID = null;

        public LangDictionary()
        {
            // Eight slots, one for each code known to LangToInx; LT has no slot.
            m_mapsWordToID = new Dictionary<string, int>[8];
            m_mapsWordToID[LangToInx(T.PL)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.EN)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.RU)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.NL)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.CZ)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.DE)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.RO)] = new Dictionary<string, int>();
            m_mapsWordToID[LangToInx(T.BG)] = new Dictionary<string, int>();
        }

        /// <summary>
        /// LT and any other unlisted code throw, so a lookup for such a code fails with an
        /// exception rather than a miss.
        /// </summary>
        public int LangToInx(string lang)
        {
            if (lang == T.PL) return 0;
            if (lang == T.EN) return 1;
            if (lang == T.RU) return 2;
            if (lang == T.NL) return 3;
            if (lang == T.CZ) return 4;
            if (lang == T.DE) return 5;
            if (lang == T.RO) return 6;
            if (lang == T.BG) return 7;

            throw new Exception("Unsupported language: " + lang);
        }

        public string GetTranslation(string word, string srcLang, string dstLang)
        {
            // Until a database load has succeeded, every lookup tries to initialize again, so a
            // failed load or a local load is retried on each call.
            if (m_dictInitStatus != DictInitStatuses.DB)
            {
                this.InitDictionary();
            }

            int srcInx = LangToInx(srcLang);
            int resourceID = -1;

            // The exact text is tried first, then its lower-case form; the lower-case try is what
            // matches local Polish keys, which are stored lower-cased.
            if (m_mapsWordToID[srcInx].ContainsKey(word))
                resourceID = m_mapsWordToID[srcInx][word];
            else if (m_mapsWordToID[srcInx].ContainsKey(word.ToLower()))
                resourceID = m_mapsWordToID[srcInx][word.ToLower()];
            else
                return null;

            // An ID with no entry in the row map counts as not found.
            if (!m_mapIDToResourceRow.ContainsKey(resourceID))
            {
                return null;
            }

            // May return null or empty for a language the row lacks, and R then falls back to the
            // database.
            return m_mapIDToResourceRow[resourceID].GetWord(dstLang);
        }

        /// <summary>
        /// Empty loads from the database when connected and from the embedded spreadsheet
        /// otherwise; Local is upgraded to the database once connected. A successful database load
        /// in the first branch sets DB, so the second branch does not repeat it.
        /// </summary>
        public void InitDictionary()
        {
            if (m_dictInitStatus == DictInitStatuses.Empty)
            {
                if (UstawieniaSieci.IsConnectedToDB)
                {
                    this.InitDictFromDB();
                }
                else
                {
                    this.InitDictFromLocalResources();
                }
            }

            if (m_dictInitStatus == DictInitStatuses.Local && UstawieniaSieci.IsConnectedToDB)
            {
                this.InitDictFromDB();
            }
        }

        void InitDictFromLocalResources()
        {
            // A missing or unreadable resource is logged and leaves the status Empty, so the next
            // lookup tries again.
            Stream stream = db.GetStreamFromEmbeddedResource("SelvaRioTranslationLocal.xls", "");
            if (stream == null || stream.CanRead == false)
            {
                Trace.TraceError("BŁĄD podczas czytania pliku SelvaRioTranslationLocal.xls!");
                return;
            }
            XLSToDataTableImporter importer = new XLSToDataTableImporter(stream);
            DataTable data = importer.DoImport();

            // Quotes and line breaks around cell texts are removed along with spaces and tabs.
            char[] toTrim = new char[] { ' ', '\t', '\"', '\n', '\r' };

            Dictionary<int, ResourceRow> tempMapIDToResourceRow = new Dictionary<int, ResourceRow>();

            for (int i = 0; i < data.Rows.Count; ++i)
            {
                ResourceRow resRow = new ResourceRow();
                // The row index serves as the resource ID, so these IDs are unrelated to database
                // IDResource values.
                resRow.ID = i; 

                if (data.Columns.Contains(T.PL))
                {
                    // Only Polish keys are lower-cased, and the other languages keep their case;
                    // GetTranslation relies on this when it falls back to ToLower.
                    resRow.PL = Str.ToString(data.Rows[i][T.PL]).Trim(toTrim).ToLower();
                    m_mapsWordToID[LangToInx(T.PL)][resRow.PL] = i;
                }
                if (data.Columns.Contains(T.EN))
                {
                    resRow.EN = Str.ToString(data.Rows[i][T.EN]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.EN)][resRow.EN] = i;
                }
                if (data.Columns.Contains(T.RU))
                {
                    resRow.RU = Str.ToString(data.Rows[i][T.RU]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.RU)][resRow.RU] = i;
                }
                if (data.Columns.Contains(T.NL))
                {
                    resRow.NL = Str.ToString(data.Rows[i][T.NL]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.NL)][resRow.NL] = i;
                }
                if (data.Columns.Contains(T.CZ))
                {
                    resRow.CZ = Str.ToString(data.Rows[i][T.CZ]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.CZ)][resRow.CZ] = i;
                }
                if (data.Columns.Contains(T.DE))
                {
                    resRow.DE = Str.ToString(data.Rows[i][T.DE]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.DE)][resRow.DE] = i;
                }
                if (data.Columns.Contains(T.RO))
                {
                    resRow.RO = Str.ToString(data.Rows[i][T.RO]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.RO)][resRow.RO] = i;
                }
                if (data.Columns.Contains(T.BG))
                {
                    resRow.BG = Str.ToString(data.Rows[i][T.BG]).Trim(toTrim);
                    m_mapsWordToID[LangToInx(T.BG)][resRow.BG] = i;
                }

                tempMapIDToResourceRow[resRow.ID] = resRow;
            }

            // A sheet with no rows leaves the row map and the status unchanged.
            if (tempMapIDToResourceRow.Count > 0)
            {
                m_mapIDToResourceRow = tempMapIDToResourceRow;
                m_dictInitStatus = DictInitStatuses.Local;
            }
        }

        void InitDictFromDB()
        {
            Dictionary<int, ResourceRow> tempMapIDToResourceRow = new Dictionary<int, ResourceRow>();
            using (dbReader reader = new dbReader("SELECT * FROM [Resources]"))
            {
                // Stops at once if the reader has no underlying data reader.
                while (reader.GetReader != null && reader.Read())
                {
                    ResourceRow resRow = new ResourceRow();
                    resRow.ID = reader.ColumnInt("IDResource");
                    resRow.EN = reader.Column("EN");
                    if (reader.ContainsColumn("RU")) resRow.RU = reader.Column("RU");
                    // NL is read only when the database reports NL support; otherwise NL stays
                    // null and is not indexed.
                    if (T.IsNLVersionSupported() && reader.ContainsColumn("NL")) resRow.NL = reader.Column("NL");
                    resRow.PL = reader.Column("PL");

                    if (reader.ContainsColumn("CZ")) resRow.CZ = reader.Column("CZ");
                    if (reader.ContainsColumn("DE")) resRow.DE = reader.Column("DE");
                    if (reader.ContainsColumn("RO")) resRow.RO = reader.Column("RO");
                    if (reader.ContainsColumn("BG")) resRow.BG = reader.Column("BG");


                    tempMapIDToResourceRow[resRow.ID] = resRow;
                    // PL and EN are indexed for every row; the other languages are indexed only
                    // when their text is non-empty.
                    m_mapsWordToID[LangToInx(T.PL)][resRow.PL] = resRow.ID;
                    m_mapsWordToID[LangToInx(T.EN)][resRow.EN] = resRow.ID;
                    
                    if (!String.IsNullOrEmpty(resRow.RU))
                        m_mapsWordToID[LangToInx(T.RU)][resRow.RU] = resRow.ID;
                    if (!String.IsNullOrEmpty(resRow.NL))
                        m_mapsWordToID[LangToInx(T.NL)][resRow.NL] = resRow.ID;
                    if (!String.IsNullOrEmpty(resRow.CZ))
                        m_mapsWordToID[LangToInx(T.CZ)][resRow.CZ] = resRow.ID;

                    if (!String.IsNullOrEmpty(resRow.DE))
                        m_mapsWordToID[LangToInx(T.DE)][resRow.DE] = resRow.ID;
                    if (!String.IsNullOrEmpty(resRow.RO))
                        m_mapsWordToID[LangToInx(T.RO)][resRow.RO] = resRow.ID;
                    if (!String.IsNullOrEmpty(resRow.BG))
                        m_mapsWordToID[LangToInx(T.BG)][resRow.BG] = resRow.ID;

                }
            }
            // The status becomes DB only when at least one row was read; otherwise the earlier row
            // map and status remain, and the next lookup retries.
            if (tempMapIDToResourceRow.Count > 0)
            {
                m_mapIDToResourceRow = tempMapIDToResourceRow;
                m_dictInitStatus = DictInitStatuses.DB;
            }
        }
    }

    /// <summary>
    /// Holds one resource's text in each language and is filled by either loader.
    /// </summary>
    class ResourceRow
    {
        int m_ID;
        string m_PL;
        string m_EN;
        string m_RU;
        string m_NL;
        string m_CZ;
        string m_bg;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string PL
        {
            get { return m_PL; }
            set { m_PL = value; }
        }

        public string EN
        {
            get { return m_EN; }
            set { m_EN = value; }
        }

        public string RU
        {
            get { return m_RU; }
            set { m_RU = value; }
        }

        public string NL
        {
            get { return m_NL; }
            set { m_NL = value; }
        }

        public string CZ
        {
            get { return m_CZ; }
            set { m_CZ = value; }
        }

        public string DE
        {
            get;
            set;
        }

        public string RO
        {
            get;
            set;
        }

        public string BG
        {
            // Only BG is trimmed on read; the other properties return the stored text as it is.
            get { if (m_bg == null) return null; return m_bg.Trim(); }
            set { m_bg = value; }
        }

        /// <summary>
        /// Like LangToInx, this throws for LT and for unknown codes.
        /// </summary>
        public string GetWord(string lang)
        {
            if (lang == T.PL) return PL;
            if (lang == T.EN) return EN;
            if (lang == T.RU) return RU;
            if (lang == T.NL) return NL;
            if (lang == T.CZ) return CZ;
            
            if (lang == T.DE) return DE;
            if (lang == T.RO) return RO;
            if (lang == T.BG) return BG;
            throw new Exception("Unsupported language: " + lang);
        }
    }
}
