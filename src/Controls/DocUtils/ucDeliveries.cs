/*
 * Shows the deliveries of one article in a grid and lets a document say how much it takes from
 * each one. Bind fills the grid from a SQL query file. PrepareDGC then checks the required
 * columns, formats and hides columns using per-user saved settings, and loads per-delivery
 * minimums from existing emissions. Recalculate spreads a requested quantity over the rows in the
 * order set by the calculating mode, and users may also type into the "Edycja" column, which
 * OnCellValueChanged clamps and checks before raising AmountChanged. Amount, Price, Value,
 * MaxAmount, DeliveriesMap and Deliveries read the edit column back, and m_blockReloading silences
 * validation while the code itself writes cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Elements;

namespace magazyn.Controls.DocUtils
{
    /// <summary>
    /// Prezentuje listę dostaw.
    /// </summary>
    public class ucDeliveries : UserControl
    {
        #region Delivery grid columns.
        // Do not change names of the columns.
        public const string COL_ID = "ID";
        public const string COL_EDIT = "Edycja"; // User is writtting how much is taken from delivery
        public const string COL_QUANTITY = "Ilość";
        public const string COL_PRICE = "Cena";
        public const string COL_SERIES = "Numer serii";
        public const string COL_EXPIRE_DATE = "Data ważności";
        public const string COL_LOCATION_CODE = "Kod lokalizacji";
        public const string COL_LOCATION_NAME = "Nazwa lokalizacji";
        public const string COL_LOCATION_PRIORITY = "Priorytet lokalizacji";
        public const string COL_DOC_NR = "Nr Dokumentu";
        public const string COL_DOC_DATE = "Data Dokumentu";
        /// <summary>
        /// Optional column: ColDecValue returns 0 for it when the query does not produce it, so
        /// reservations then reduce nothing.
        /// </summary>
        public const string COL_RESERVED = "Rezerwacje dostaw";
        #endregion


        /// <summary>
        /// Loaded once by LoadSettings and reused on later Bind calls; ConfigureGrid does nothing
        /// while it is still null.
        /// </summary>
        private DeliveriesGridSettings m_settings;
        /// <summary>
        /// Columns hidden regardless of the user's settings; ConfigureGrid does not offer them and
        /// keeps them hidden when reapplying visibility.
        /// </summary>
        private List<string> m_permanentNotVisibleColumns = new List<string>();
        /// <summary>
        /// Per delivery ID, the quantity already used by emission documents, filled by
        /// PrepareDeliveriesLimits; OnCellValueChanged treats it as the lowest allowed value in the
        /// edit column.
        /// </summary>
        private Dictionary<int, decimal> m_deliveriesLimits = new Dictionary<int, decimal>();
        /// <summary>
        /// Per delivery ID, comma-separated numbers of the documents behind the limit in
        /// m_deliveriesLimits, shown in the minimum-quantity message.
        /// </summary>
        private Dictionary<int, string> m_deliveriesLimitationDocuments = new Dictionary<int, string>();
        /// <summary>
        /// Cut-off date passed to the emissions query in PrepareDeliveriesLimits; set by each Bind
        /// call.
        /// </summary>
        private DateTime m_date = DateTime.Now;
        /// <summary>
        /// While true, OnCellValueChanged returns at once, so cell writes made by Recalculate,
        /// IncrementAmountForDelivery and SelectForBatch are neither validated nor raise
        /// AmountChanged.
        /// </summary>
        private bool m_blockReloading = false;
        /// <summary>
        /// Set when no saved settings exist; PrepareDGC then hides every column past index 9.
        /// </summary>
        private bool m_noSettings = false;
        /// <summary>
        /// When set, PrepareDGC shows a warning label whenever the grid holds more than one
        /// delivery.
        /// </summary>
        private bool m_showDeliveriesExclamation;

        private IContainer components;
        private GroupBox groupBox;
        private DataGridView dgvDeliveries;
        private Label label;
        private ErrorProvider errorProvider;
        private Label lblKilkaDostaw;
        private Button btnSettings;
        private ToolTip toolTip1;
        private ContextMenuStrip ctxEmissions;
        private ToolStripMenuItem mnuEmissions;
        private ToolStripMenuItem mnuReservations;


        /// <summary>
        /// Checked through DocHlpr.IsReservationType: on reservation documents the reserved
        /// quantity is subtracted from what a row can give, as it is when
        /// Ustawienia.BlockEmissionsOfReservedItems is on.
        /// </summary>
        public RRM DocType = RRM.Undefined;
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }


        /// <summary>
        /// Pobiera sumę ilości w kolumnie "Edycja"
        /// </summary>
        public decimal Amount 
        { 
            // Sums the edit column over all rows; cells that do not hold a decimal count as 0.
            get
            {
                decimal result = 0;
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    result += ColEditValue( row);
                }
                return result;
            }
            // The value actually taken may be lower than requested; Recalculate's return value is
            // dropped here, so read Amount afterwards to see the result.
            set
            {
                // Ustawienie wartości jest równoznaczne z przeliczeniem 
                // odbiorem towaru z dostaw.
                Recalculate( value);
            }
        }


        /// <summary>
        /// Suma ilości zarezerwowanych na dostawach z kolumny "Rezerwacje dostaw".
        /// </summary>
        public decimal Reserved
        {
            // Returns 0 when the reservation column is missing or holds no decimals.
            get
            {
                decimal resultQty = 0;
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    resultQty += ColDecValue( row, COL_RESERVED, 0);
                }
                return resultQty;
            }
        }


        /// <summary>
        /// Liczba dostaw w tej kontrolce. Nie należy nigdy używać sprawdzić Amount == 0 
        /// celem zweryfikowania, czy jest jakaś dostawa. Do tego służy ta metoda.
        /// </summary>
        public int DeliveriesCount
        {
            get 
            {
                return dgvDeliveries.Rows.Count;
            }
        }


        public decimal Price
        {
            // Weighted average price of what is taken: rows priced 10 with 2 taken and 16 with 1
            // taken give (20 + 16) / 3 = 12. Returns 0 when nothing is taken, avoiding a division
            // by zero.
            get
            {
                decimal value = 0;
                decimal quantity = 0;
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    // A non-decimal price cell makes this cast throw.
                    value += ((decimal)row.Cells[COL_PRICE].Value) * ColEditValue( row);
                    quantity += ColEditValue( row);
                }
                if( quantity != 0)
                    return value / quantity;
                else
                    return 0;
            }
        }


        public decimal Value
        {
            // Total cost of what is taken: sum of price times edit value, e.g. 10 × 2 + 16 × 1 =
            // 36.
            get
            {
                decimal value = 0;
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    value += ((decimal)row.Cells[COL_PRICE].Value) * ColEditValue( row);
                }
                return value;
            }
        }


        /// <summary>
        /// To nie jest ilość pozostała na towarze, ale ilość możliwa do pobrania na dokument.
        /// Rezerwacje odejmowane są, gdy blokowane jest wydawanie zarezerwowanego towaru
        /// lub gdy jesteśmy na dokumencie rezerwacji.
        /// </summary>
        public decimal MaxAmount
        {
            // Example: rows with quantity 10 (reserved 4) and 5 give 11 when reservations are
            // subtracted and 15 otherwise.
            get 
            {
                decimal result = 0;
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    result += (decimal)row.Cells[COL_QUANTITY].Value;

                    var reserved = ColDecValue( row, COL_RESERVED, 0);
                    if( reserved > 0 && ( Ustawienia.BlockEmissionsOfReservedItems || DocHlpr.IsReservationType( DocType)))
                    {
                        result -= reserved;
                    }
                }
                // The floor at zero is applied to the total only, not to each row.
                return Csharp.Max( result, 0);
            }
        }


        /// <summary>
        /// Mapa liczbowa z ID dostaw i ilościami, które trzeba odjąć, aby zdjąć/zarezerwować towar
        /// z dokumentu "master".
        /// </summary>
        public Dictionary<int, decimal> DeliveriesMap
        {
            get
            {
                // Returns null, not an empty map, when the grid has no rows or columns.
                return MapFromGrid();
            }
        }


        /// <summary>
        /// Z tej listy należy korzystać tylko w odczycie, nie rozsyłać jej po zewnętrznym 
        /// kodzie.
        /// </summary>
        public List<Delivery> Deliveries
        {
            get
            {
                // Builds a new list from the grid on each read, so changes to it do not reach the
                // grid.
                return FromGrid();
            }
        }


        // Pole służy do zmiany wysokości całego ucDeliveries w metodzie PrepareDGC
        // Lista dostaw nie powinna zmieniać wysokości całego okna dokumentu.
        // czasami jednak trzeba to zachować, jak np. w oknie wyboru z ucIteremTranslucidSelector
        private bool m_recalculateWindowsHeight = true;
        public bool RecalculateWindowsHeight
        {
            get { return m_recalculateWindowsHeight; }
            set { m_recalculateWindowsHeight = value; }
        }


        /// <summary>
        /// Tytuł kontrolki wyboru dostaw
        /// </summary>
        public string Title
        {
            get
            {
                // Falls back to the translated default title only when the group box does not
                // exist.
                if( groupBox != null)
                    return groupBox.Text;

                return T.R( "Dostawy");
            }
            set
            {
                if( groupBox != null)
                    groupBox.Text = value;
            }
        }


        protected DataGridView DgvDeliveries
        {
            get { return dgvDeliveries; }
        }


        public bool ShowDeliveriesExclamation
        {
            get { return m_showDeliveriesExclamation; }
            set { m_showDeliveriesExclamation = value; }
        }


        // Zdarzenie generowane po zmianie ilości w dostawy.
        // Ilość Amount za chwilę będzie inna, jeżeli masz taką potrzebę skorzystaj z argumentów zdarzenia.
        public event EventHandler<EventArgs> AmountChanged;

        
        /// <summary>
        /// Columns tied to disabled features (warehouse locations, series, visible purchase prices)
        /// are made permanently invisible here; the ID column is hidden in every case.
        /// </summary>
        public ucDeliveries()
        {
            InitializeComponent();

            // Defaultowo niewidoczne kolumny grida.
            m_permanentNotVisibleColumns.Add( ucDeliveries.COL_ID);
            if( !Ustawienia.WarehouseLocations)
            {
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_LOCATION_CODE);
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_LOCATION_NAME);
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_LOCATION_PRIORITY);
            }
            if( !Ustawienia.Serie)
            {
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_SERIES);
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_EXPIRE_DATE);
            }
            if( !Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                m_permanentNotVisibleColumns.Add( ucDeliveries.COL_PRICE);
            }
        }


        /// <summary>
        /// Wyświetla dostawy, odświeża
        /// </summary>
        public void Bind( string fileWithQuery, int articleID, DateTime date, int elementID, int documentID)
        {
            // Settings must be loaded before PrepareDGC, which reads m_settings.HiddenColumns.
            LoadSettings();

            m_date = date;
            // Unbinding first means that if the article is invalid or the query fails, the grid
            // stays empty rather than showing the previous article's deliveries.
            dgvDeliveries.DataSource = null;

            // A non-positive article ID leaves an empty grid and skips PrepareDGC, so the settings
            // button stays as it was.
            if( articleID <= 0)
            {
                return;
            }

            if( !db.BindGridSimple( dgvDeliveries, fileWithQuery
                , new SqlParameter( "@IDTowaru"                   , articleID)
                , new SqlParameter( "@DataMax"                    , date)
                , new SqlParameter( "@IDElementuRuchuMagazynowego", elementID)
                , new SqlParameter( "@DocumentID"                 , documentID)
                )
            )
            {
                // The failure text from db.LastError is appended to the translated message.
                throw new Exception( T.R( "Nie udało się pobrać informacji o dostawach") + @": " + db.LastError);
            }

            // Runs only after a successful bind, since PrepareDGC works on the columns the query
            // produced.
            PrepareDGC();
            btnSettings.Visible = true;
        }
        /// <summary>
        /// Same as the other overload but with caller-supplied parameters and no article check; the
        /// date only feeds m_date.
        /// </summary>
        public void Bind( string fileWithQuery, DateTime date, params SqlParameter[] sqlParams)
        {
            LoadSettings();

            m_date = date;
            dgvDeliveries.DataSource = null;

            if( !db.BindGridSimple( dgvDeliveries, fileWithQuery, sqlParams))
            {
                throw new Exception( T.R( "Nie udało się pobrać informacji o dostawach") + @": " + db.LastError);
            }

            PrepareDGC();
            btnSettings.Visible = true;
        }


        private void LoadSettings()
        {
            // Settings are read from storage only once per control instance.
            if( m_settings != null)
                return;

            // The key depends on ParentForm and Parent, so it only identifies this placement once
            // the control sits in its form, which is true by the time Bind calls this.
            var sessionKey = GenerateSessionKey(); 
            string xmlData = GridSettingsDAO.Instance.LoadSettings( sessionKey
                                                                  , Ustawienia.IdUzytkownika, GridSettingsTypes.DeliveriesGrid);
            // An empty string means nothing is saved for this key and user.
            if( xmlData != "")
            {
                try
                {
                    XmlSerializer serializer = SelvaRioSerializerFactory.Create( typeof( DeliveriesGridSettings));
                    using( StringReader reader = new StringReader( xmlData))
                    {
                        m_settings = (DeliveriesGridSettings)serializer.Deserialize( reader);
                    }
                }
                catch( Exception ex)
                {
                    ExceptionHelper.ThrowLMExceptionSoft( "Error reading delivery map settings: " + ex.Message);
                }
            }
            else
            {
                m_settings = new DeliveriesGridSettings();
                // Marks the defaults so PrepareDGC can hide surplus columns.
                m_noSettings = true;
            }
        }


        private string GenerateSessionKey()
        {
            // Example: a control named "ucDel" in panel "pnl" on form "frmDoc" yields
            // "DLVR:frmDoc_pnl_ucDel"; a missing parent or form leaves an empty segment between
            // the underscores.
            return "DLVR:" 
                 + ( ParentForm == null ? "" : ParentForm.Name) 
                 + "_" 
                 + ( Parent == null ? "" : Parent.Name)
                 + "_" 
                 + Name;
        }


        /// <summary>
        /// virtual, ponieważ w ucWarehouseDeliveries kolumny są zupełnie inne niż w ucDocumentDeliveries 
        /// </summary>
        protected virtual void VerifyColumns()
        {
            // The other members read these four columns without checking them, so their absence is
            // reported here, right after binding.
            if( !dgvDeliveries.Columns.Contains( COL_PRICE))
                throw new Exception( "No column PRICE in SQL query for deliveries.");
            if( !dgvDeliveries.Columns.Contains( COL_EDIT))
                throw new Exception( "No column EDIT in SQL query for deliveries.");
            if( !dgvDeliveries.Columns.Contains( COL_QUANTITY))
                throw new Exception( "No column QUANTITY in SQL query for deliveries.");
            if( !dgvDeliveries.Columns.Contains( COL_ID))
                throw new Exception( "No column ID in SQL query for deliveries.");
        }


        /// <summary>
        /// Uwaga virtual, ponieważ nie obsisuje wszystkich możliwych ustawień, 
        /// np. dla ucWarehouseDeliveries.
        /// </summary>
        protected virtual void PrepareDGC()
        {
            // Fails before any formatting when the query lacks a required column.
            VerifyColumns();


            // User-hidden names that the current query does not produce are skipped.
            foreach( string hiddenColumn in m_settings.HiddenColumns)
            {
                if( dgvDeliveries.Columns.Contains( hiddenColumn))
                    dgvDeliveries.Columns[hiddenColumn].Visible = false;
            }

            foreach( DataGridViewColumn dgc in dgvDeliveries.Columns)
            {
                // Permanently hidden columns stay invisible even if the user's settings do not
                // list them.
                if( m_permanentNotVisibleColumns.Contains( dgc.Name))
                    dgc.Visible = false;

                // Kolumna "Edycja" jest edytowalna, ale dalej w kodzie sprawdzamy, czy
                // została prawidłowo zedytowana.
                if( dgc.Index != 1)
                {
                    dgc.ReadOnly = true;
                    dgc.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
                }
                if( dgc.Index == 1)
                {
                    dgc.Width = 50;
                }
                else
                {
                    dgc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                if( dgc.Name == COL_EDIT ||
                    dgc.Name == COL_QUANTITY ||
                    dgc.Name == COL_RESERVED)
                {
                    // Quantity-like columns get the quantity format and the price column the price
                    // format; other decimal columns may get a precision from a dedicated column
                    // definition.
                    dgc.DefaultCellStyle.Format = Fmt.FormatIlosci();
                }
                else if( dgc.Name == COL_PRICE)
                {
                    dgc.DefaultCellStyle.Format = Fmt.FormatCeny();
                }
                else if( dgc.ValueType == typeof( decimal))
                {
                    // Looks up a dedicated column with the same name on document elements or
                    // documents, to take its decimal precision.
                    DedicatedColumn dc = DedicatedColumnsDAO.Instance.FindByName( dgc.Name,
                                                                                  new string[] { "ElementRuchuMagazynowego", "RuchMagazynowy" });
                    if( dc == null)
                    {
                        // Retries with the text before the bracket, dropping the character just
                        // before it: "Waga (kg)" has '(' at index 5, so Substring(0, 4) gives
                        // "Waga".
                        int indexBracet = dgc.Name.IndexOf( '(');
                        if( indexBracet > 0)
                        {
                            dc = DedicatedColumnsDAO.Instance.FindByName( dgc.Name.Substring(0, indexBracet - 1),
                                                                          new string[] { "ElementRuchuMagazynowego", "RuchMagazynowy" });
                        }
                    }

                    // A negative precision leaves the column's default format; precision 3 gives
                    // the format "N3".
                    if( dc != null && dc.Precision >= 0)
                    {
                        dgc.DefaultCellStyle.Format = @"N" + dc.Precision.ToString();
                    }
                }

                // With no saved settings only the first ten columns (indexes 0–9) stay visible.
                if( m_noSettings && dgc.Index > 9)
                {
                    dgc.Visible = false;
                }
            }

            if( this.RecalculateWindowsHeight)
            {
                // One line for the header, one per row and one spare, at 22 pixels each: 3
                // deliveries give groupBox.Top + 5 × 22 = groupBox.Top + 110.
                int ile = 1 + dgvDeliveries.Rows.Count + 1;
                this.Height = groupBox.Top + ile * 22;
            }
            decimal iloscDostaw = DeliveriesCount;
            if( ShowDeliveriesExclamation && iloscDostaw > 1)
            {   
                lblKilkaDostaw.Visible = true;
                // The final word has one form for counts below 5 and another for 5 or more.
                lblKilkaDostaw.Text = T.R( @"UWAGA: Stany obejmują") + @" " + iloscDostaw.ToString() + @" " +
                                      (iloscDostaw < 5 ? T.R( @"dostawy:") : T.R( @"dostaw:"));
            }
            else
            {
                lblKilkaDostaw.Visible = false;
            }
            // Runs last, after the rows are known, because it queries emissions for every delivery
            // ID in the grid.
            PrepareDeliveriesLimits();
        }


        /// <summary>
        /// Przelicza możliwość pobrania towaru z dostaw.
        /// Przelicza wszystko od początku:
        ///   - "restartuje" wszystkie dostawy amount = 0
        ///   - Uwzględnia dostawy z argumentu mapObligatingDeliveries, w taki sposób, że 
        ///        - jeżeli w mapie jest dostawa, a w grid-zie jest to ustawia ilość z mapy,
        ///          nie większą niż ilość dostawy i ilość pozostała do zdjęcia
        ///   - W kolejności FIFO/LIFO wykorzystuje kolejne dostawy do
        ///        maksymalnej ilości, aż pozostała ilość przyjmie wartość 0.
        /// </summary>
        /// <returns>Zwraca ilość, którą udało się zdjąć z dostaw.</returns>
        public decimal Recalculate( decimal amount, Dictionary<int, decimal> mapObligatingDeliveries, string locationCode)
        {
            // Kept so the quantity actually taken can be returned as requested minus what is left
            // over.
            decimal requestedAmount = amount;
            if( dgvDeliveries.DataSource == null)
            {
                // Nothing is bound, so nothing can be taken and 0 is returned.
                return amount - amount;
            }

            // Kwota uwzględniona w dostawach przed przeliczeniem.
            decimal potentialCanCancel = 0;
            // Sums the edit column as it stands, before any rows are reset.
            foreach( DataGridViewRow r in LifoFifoOrder())
            {
                potentialCanCancel += ColEditValue( r);
            }
            // If the grid already holds exactly the requested total and no obligating map is
            // given, the current split is kept, including any hand-edited values. The whole amount
            // is returned and no row is touched.
            if( potentialCanCancel == amount && mapObligatingDeliveries == null)
                return amount;


            // Blocks OnCellValueChanged so the writes below are neither clamped nor raise
            // AmountChanged per cell; the finally block clears the flag even if a cast throws.
            m_blockReloading = true;
            try
            {
                //
                // Odbieramy towar z dostaw.
                //    - zerujemy wszystkie dostawy (ilość zdjętą z dostawy)
                //    - przeliczamy ilości jakie musimy zdjąć z dostaw dla dostaw z mapObligatingDeliveries
                //    - przeliczamy ilości jakie musimy zdjąć z pozostałych dostaw.
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    // Every row starts from 0 so that earlier hand edits or splits do not carry
                    // over into the new split.
                    row.Cells[COL_EDIT].Value = 0m;
                    row.Cells[COL_EDIT].ErrorText = "";
                }
                
                // Obligatory deliveries are filled first, each capped by its quantity and by what
                // is still needed. Reservations are not subtracted in this pass.
                if( mapObligatingDeliveries != null && mapObligatingDeliveries.Count > 0)
                {
                    foreach( DataGridViewRow r in LifoFifoOrder())
                    {
                        int row_ID = (int)r.Cells[COL_ID].Value;
                        decimal row_Qty = (decimal)r.Cells[COL_QUANTITY].Value;
                        if( mapObligatingDeliveries.ContainsKey( row_ID))
                        {
                            // Example: map wants 3 from a row with quantity 5 while 12 is still
                            // needed, so 3 is written and 9 remains.
                            decimal amountToWithdrawn = Math.Min( mapObligatingDeliveries[row_ID], row_Qty);
                            if( amountToWithdrawn > amount)
                                amountToWithdrawn = amount;

                            r.Cells[COL_EDIT].Value = amountToWithdrawn;
                            amount -= amountToWithdrawn;
                        }
                    }
                }
                // The second pass fills rows in LIFO/FIFO order and stops once nothing remains.
                foreach( DataGridViewRow r in LifoFifoOrder())
                {
                    if( amount <= 0)
                        break;

                    int row_ID = (int)r.Cells[COL_ID].Value;
                    decimal row_Qty       = (decimal)r.Cells[COL_QUANTITY].Value;
                    decimal row_EditValue = ColEditValue( r);

                    decimal rowReserved = ColDecValue( r, COL_RESERVED, 0);
                    // On reservation documents, or when issuing reserved stock is blocked, the
                    // reserved part of the row cannot be taken.
                    if( rowReserved > 0)
                    {
                        if( Ustawienia.BlockEmissionsOfReservedItems || DocHlpr.IsReservationType( DocType))
                        {
                            row_Qty = Csharp.Max( row_Qty - rowReserved, 0);
                        }
                    }

                    // Kolumna kod lokalizacji nie zawsze istnieje
                    string rowLocationCode = null;
                    // When the location column is missing, rowLocationCode stays null, so a
                    // non-empty locationCode matches no row in this pass.
                    if( dgvDeliveries.Columns.Contains( COL_LOCATION_CODE))
                        rowLocationCode = r.Cells[COL_LOCATION_CODE].Value?.ToString() ?? "";

                    // An empty locationCode takes from every row; otherwise only rows whose
                    // location code matches, ignoring case.
                    if( Str.IsEmpty( locationCode) || string.Compare( locationCode, rowLocationCode, true) == 0)
                    {
                        // edit zawiera już część ustawioną w mapObligatingDeliveries (część reserwacji dokumentu)
                        decimal moreAmountToWithdrawn = row_Qty - row_EditValue;
                        if( moreAmountToWithdrawn > amount)
                            moreAmountToWithdrawn = amount;

                        // The row keeps what the obligatory pass put there and gets the rest on
                        // top: with 9 still needed and a row of quantity 10 already holding 0, it
                        // gets 9.
                        r.Cells[COL_EDIT].Value = row_EditValue + moreAmountToWithdrawn;
                        amount -= moreAmountToWithdrawn;
                    }
                }
            }
            finally
            {
                m_blockReloading = false;
            }

            // Example: requested 12 with only 10 available in matching rows leaves 2, so 10 is
            // returned.
            return requestedAmount - amount;
        }

        public decimal Recalculate( decimal amount) 
        {
            // No obligatory deliveries and no location filter; an unchanged total keeps the
            // current split because of the early return.
            return Recalculate( amount, null, "" );
        }


        private void PrepareDeliveriesLimits()
        {
            // Rebuilt on each PrepareDGC, so limits match the rows currently bound.
            m_deliveriesLimits.Clear();
            m_deliveriesLimitationDocuments.Clear();

            DocumentDAO ddao = new DocumentDAO();
            var ids = new List<int>();
            foreach( DataGridViewRow row in dgvDeliveries.Rows)
            {
                // Each delivery ID must be an int; the same IDs are used as keys of both
                // dictionaries.
                ids.Add( (int)row.Cells[ COL_ID].Value);
            }
            if( ids.Count > 0)
            {
                // The ID list is inserted into the query text in place of @ElementIDs, while the
                // date is passed as a real parameter.
                using( dbReader reader = new dbReader( dbReaderTypes.Query
                                                     , db.R( "ZaleznosciPZWZ.EmissionsForElements.sql")
                                                         .Replace( "@ElementIDs"
                                                                 , ListHelper.ToString( ids))
                                                     , new SqlParameter( "@Date", m_date)))
                {
                    while( reader.Read())
                    {
                        int elementID = reader.ColumnInt( "IDElementuPZ");
                        decimal quantity = reader.ColumnDec( "Ilosc" );
                        string number = reader.Column( "NrDokumentu");

                        // Rows with zero or negative quantity add no limit and no document number;
                        // quantities per element are accumulated with AddOrIncrement.
                        if( quantity > 0)
                        {
                            m_deliveriesLimits.AddOrIncrement( elementID, quantity);
                            if( !Str.IsEmpty( number))
                            {
                                if( m_deliveriesLimitationDocuments.ContainsKey( elementID))
                                {
                                    // A number already contained in the list is not appended
                                    // again. Example: documents A, B, A for one delivery give "A,
                                    // B".
                                    if( ! m_deliveriesLimitationDocuments[ elementID].Contains( number))
                                        m_deliveriesLimitationDocuments[ elementID] += ", " + number;
                                }
                                else
                                {
                                    m_deliveriesLimitationDocuments[ elementID] = number;
                                }
                            }
                        }
                    }
                }
            }
        }


        private void dgvDeliveries_CellValueChanged( object sender, DataGridViewCellEventArgs e)
        {
            OnCellValueChanged( e);
        }


        /// <summary>
        /// Obsługa zmiany wartośći w gridzie.
        /// </summary>
        protected virtual void OnCellValueChanged( DataGridViewCellEventArgs e)
        {
            try
            {
                // Programmatic writes made under m_blockReloading skip all checks below.
                if( m_blockReloading)
                    return;

                // Header cells (negative indexes) and columns other than the edit column are
                // ignored.
                if( e.ColumnIndex < 0)
                    return;

                if( dgvDeliveries.Columns[ e.ColumnIndex].Name != COL_EDIT)
                    return;

                if( e.RowIndex < 0)
                    return;
            
                // Clears any earlier message before the new value is checked.
                errorProvider.SetError( label, "");
                dgvDeliveries.Rows[ e.RowIndex].Cells[ e.ColumnIndex].ErrorText = "";

                int deliveryID = (int)dgvDeliveries.Rows[ e.RowIndex].Cells[ COL_ID].Value;

                string number = "";
                if( dgvDeliveries.Columns.Contains( COL_DOC_NR))
                    number = dgvDeliveries.Rows[ e.RowIndex].Cells[ COL_DOC_NR].Value.ToString();

                // Both values go through ToDec, unlike the direct casts used elsewhere, so a
                // non-decimal cell is converted here.
                var deliveryAmount = dgvDeliveries.Rows[ e.RowIndex].Cells[ COL_EDIT].Value.ToDec();
                var deliveryMaxAmount = dgvDeliveries.Rows[ e.RowIndex].Cells[ COL_QUANTITY].Value.ToDec();
                var deliveryReserved = ColDecValue( dgvDeliveries.Rows[ e.RowIndex], COL_RESERVED, 0);

                // Same reservation rule as MaxAmount and Recalculate; the limit is then floored at
                // 0.
                if( deliveryReserved > 0)
                {
                    if( Ustawienia.BlockEmissionsOfReservedItems || DocHlpr.IsReservationType( DocType))
                    {
                        deliveryMaxAmount -= deliveryReserved;
                    }
                }
                if( deliveryMaxAmount < 0)
                    deliveryMaxAmount = 0;


                // Jeżeli wartość jest ujemna, to dajemy zero.
                if( deliveryAmount < 0)
                {
                    // Setting the cell raises CellValueChanged again, so this handler runs once
                    // more with the corrected value.
                    dgvDeliveries.Rows[ e.RowIndex].Cells[ e.ColumnIndex].Value = 0;
                }

                // Jeżeli zbyt duża ilość ze względu na rezerwację to poprawiamy ilość
                // w grid-zie i wyświetlamy ostrzeżenie
                if( deliveryAmount > deliveryMaxAmount)
                {
                    // Clamping also re-enters this handler with the lower value; the message tells
                    // the user the maximum allowed.
                    dgvDeliveries.Rows[ e.RowIndex].Cells[ e.ColumnIndex].Value = deliveryMaxAmount;
                    errorProvider.SetError( label, T.R( @"Ze względu na rezerwację towaru maksymalna ilość do wykorzystania na dokumencie to: ") 
                                                 + deliveryMaxAmount.ToString( Fmt.FormatIlosci()));
                }

                // Jeżeli wartość w jakiej korzystamy z dostawy jest mniejsza niż minimum to komunikat.
                if( m_deliveriesLimits.ContainsKey( deliveryID) && m_deliveriesLimits[ deliveryID] > deliveryAmount)
                {
                    // The value is below what other documents already use from this delivery, so
                    // the message is shown and AmountChanged is not raised; the typed value stays
                    // in the cell.
                    errorProvider.SetError( label, T.R( @"Minimalna ilość towaru dla dostawy z dokumentu") + @" [" 
                                                 + number + @"] = " + m_deliveriesLimits[ deliveryID].ToString() 
                                                 + @", " + T.R( @"ze względu na wykorzystanie na dokumentach") + @": " 
                                                 + m_deliveriesLimitationDocuments[ deliveryID]);
                    return;
                }

                // Raised only for values that passed the minimum check.
                if( AmountChanged != null)
                {
                    AmountChanged( this, new EventArgs());
                }
            }
            catch(Exception ex)
            {
                // Errors are traced and shown, not rethrown, because this runs inside a grid
                // event.
                Trace.TraceError( @"Błąd w OnCellValueChanged: " + ex);
                MsgBox.ShowError( ex, @"Błąd: @1", ex.Message);
            }
        }


        private void dgvDeliveries_DataError( object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling keeps the cell in edit so the user can correct a value the grid could not
            // convert.
            MsgBox.ShowWarning( "Podaj prawidłową wartość numeryczną!");
            e.Cancel = true;
        }


        /// <summary>
        /// Wyczyszczenie systemu.
        /// </summary>
        public void Clear()
        {
            // Settings stay cached in m_settings; only the data and the settings button are
            // removed.
            dgvDeliveries.DataSource = null;
            btnSettings.Visible = false;
        }


        /// <summary>
        /// Zwraca wysokość całego ucDeliveries, tak aby się mieścił na ekranie komputera.
        /// </summary>
        public int GetPreferredHeight()
        {
            // Height of the header plus every row, plus a horizontal scrollbar, so all rows show
            // without a vertical scrollbar.
            int result = dgvDeliveries.ColumnHeadersHeight;
            foreach( DataGridViewRow row in dgvDeliveries.Rows)
            {
                result += row.Height;
            }
            result += SystemInformation.HorizontalScrollBarHeight;
            // Whatever space the group box and other controls take around the grid is added back,
            // so the result is for the whole control.
            int heightDiff = Height - dgvDeliveries.Height; // Pozostałosć wysokości ze względu na grupbox i inne kontrolki
            result += heightDiff;
            result += dgvDeliveries.Margin.Vertical;

            return result;
        }


        /// <summary>
        /// Zwraca mapę <delivery_element_id, quantity>, gdzie delivery_element_id jest to
        /// ID dostawy z grid-a.
        /// </summary>
        private Dictionary<int, decimal> MapFromGrid()
        {
            // Callers get null when there is nothing to map, and must check for it.
            if( dgvDeliveries.Rows.Count == 0 || dgvDeliveries.Columns.Count == 0)
            {
                return null;
            }

            Dictionary<int, decimal> result = new Dictionary<int, decimal>();
            foreach( DataGridViewRow row in dgvDeliveries.Rows)
            {
                int deliveryID = (int)row.Cells[ COL_ID].Value;
                decimal amount = ColEditValue( row);
                // Dictionary.Add throws if two rows share a delivery ID.
                result.Add( deliveryID, amount);
            }
            return result;
        }


        /// <summary>
        /// Tworzy listę wskazań do dostaw na podstawie grid-a.
        /// </summary>
        protected virtual List<Delivery> FromGrid()
        {
            var result = new List<Delivery>();

            // An empty grid yields an empty list rather than null, unlike MapFromGrid.
            if( dgvDeliveries.Rows.Count == 0 || dgvDeliveries.Columns.Count == 0)
            {
                return result;
            }

            try
            {
                foreach( DataGridViewRow row in dgvDeliveries.Rows)
                {
                    string number = "";
                    if( dgvDeliveries.Columns.Contains( COL_DOC_NR))
                        number = row.Cells[ COL_DOC_NR].Value?.ToString() ?? "";

                    string series = "";
                    if( dgvDeliveries.Columns.Contains( COL_SERIES))
                        series = row.Cells[ COL_SERIES].Value?.ToString() ?? "";

                    // Optional columns fall back to empty strings or db.ERROR_DATE when the query
                    // does not produce them.
                    DateTime docDate = db.ERROR_DATE;
                    if( dgvDeliveries.Columns.Contains( COL_DOC_DATE))
                        docDate = row.Cells[ COL_DOC_DATE].Value.ToDateTime();

                    DateTime expireDate = db.ERROR_DATE;
                    if( dgvDeliveries.Columns.Contains( COL_EXPIRE_DATE))
                        expireDate = row.Cells[ COL_EXPIRE_DATE].Value.ToDateTime( db.ERROR_DATE);


                    // A non-decimal edit value counts as 0, while ID, price and quantity are cast
                    // directly and throw on other types.
                    decimal editValue = (row.Cells[ COL_EDIT].Value is decimal) ? (decimal)row.Cells[ COL_EDIT].Value
                                                                                : 0;
                    Delivery r = new Delivery( (int)row.Cells[ COL_ID].Value, number, docDate, series, expireDate,
                                               (decimal)row.Cells[ COL_PRICE].Value, editValue, 
                                               (decimal)row.Cells[ COL_QUANTITY].Value);
                    if( dgvDeliveries.Columns.Contains( COL_LOCATION_CODE))
                        r.LocationCode = row.Cells[ COL_LOCATION_CODE].Value?.ToString() ?? "";

                    if( dgvDeliveries.Columns.Contains( COL_LOCATION_NAME))
                        r.LocationName = row.Cells[ COL_LOCATION_NAME].Value?.ToString() ?? "";

                    result.Add( r);
                }

            }
            catch( Exception ex)
            {
                // A cast failure means the query produced columns of unexpected types; it is
                // traced and reported as a soft exception.
                Trace.TraceError( @"Delivery.FromGrid: Niepoprawna struktura grid-a 'Dostawy':" + ex);
                ExceptionHelper.ThrowLMExceptionSoft( @"Niepoprawna struktura grid-a 'Dostawy': " + ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Wiersze w kolejności LIFO/FIFO.
        /// </summary>
        private IEnumerable<DataGridViewRow> LifoFifoOrder()
        {
            // Wyciągamy raz wartość lifo.
            // Fakt, że subtelnie zmieniła się wartość w preferencjach
            // nie powinien mieć wpływu na przeliczenie.
            var method = SelvaRioDAO.Instance.GetCurrentCalculatingMode();

            // The rows are copied to a list so they can be sorted without changing the grid's own
            // order.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach( DataGridViewRow r in dgvDeliveries.Rows)
            {
                rows.Add( r);
            }


            // Sortownie:
            //   (...) jeżeli dane ma się wydać w kolejności LocationPrior:
            //         Wybieramy najpierw co dla nas w posortowanym LOCPRIO jest pierwsze.
            //   (...) jeżeli dane ma się wydać według daty ważności:
            //         Wybieramy najpierw to co ma najbliższą datę ważności.
            //   (...) jeżeli dane ma się wydać w kolejności FIFO:
            //         Wybieramy najpierw do wydania to co jest najstarsze.
            //   (...) w pozostałych przypadkach (LIFO):
            //         Wybieramy najpierw to co jest najpóźniejsze.
            rows.Sort( delegate( DataGridViewRow rowA, DataGridViewRow rowB)
            {
                // Lower location priority comes first. Priorities are looked up for each
                // comparison from the int in the first cell of each row.
                if( method == CalculatingMode.LOCPRIO)
                {
                    var locPrioA = LocationDAO.Instance.GetPriorityForElementID( (int)rowA.Cells[ 0].Value);
                    var locPrioB = LocationDAO.Instance.GetPriorityForElementID( (int)rowB.Cells[ 0].Value);
                    if( locPrioA >= locPrioB)
                        return 1;
                    return -1;
                }
                else if( method == CalculatingMode.EXPIRE)
                {
                    // Earliest expiry comes first; db.MAX_DATE is passed as the fallback value for
                    // the conversion.
                    DateTime dateA = DateTime.MinValue;
                    DateTime dateB = DateTime.MinValue;
                    if( dgvDeliveries.Columns.Contains( COL_EXPIRE_DATE))
                    {
                        dateA = (rowA.Cells[ COL_EXPIRE_DATE].Value).ToDateTime( db.MAX_DATE);
                        dateB = (rowB.Cells[ COL_EXPIRE_DATE].Value).ToDateTime( db.MAX_DATE);
                    }

                    if( dateA >= dateB)
                        return 1;
                    return -1;
                }
                else
                {
                    // FIFO and LIFO compare document dates; every other mode falls to the LIFO
                    // branch.
                    DateTime dateA = DateTime.MinValue;
                    DateTime dateB = DateTime.MinValue;
                    if( dgvDeliveries.Columns.Contains( COL_DOC_DATE))
                    {
                        dateA = (rowA.Cells[ COL_DOC_DATE].Value).ToDateTime();
                        dateB = (rowB.Cells[ COL_DOC_DATE].Value).ToDateTime();
                    }

                    // Equal dates are broken by delivery ID so the order is stable: FIFO takes the
                    // lower ID first, LIFO the higher.
                    if( dateA == dateB)
                    {
                        int row_idA = (int)rowA.Cells[ COL_ID].Value;
                        int row_idB = (int)rowB.Cells[ COL_ID].Value;
                        if( row_idA == row_idB)
                            return 0;

                        if( method == CalculatingMode.FIFO)
                        {
                            if( row_idA >= row_idB)
                                return 1;
                            return -1;
                        }
                        else // LIFO
                        {
                            if( row_idA >= row_idB)
                                return -1;
                            return 1;
                        }
                    }
                    else
                    {
                        // FIFO takes the older document date first and LIFO the newer.
                        if( method == CalculatingMode.FIFO)
                        {
                            if( dateA >= dateB)
                                return 1;
                            return -1;
                        }
                        else // LIFO
                        {
                            if( dateA >= dateB)
                                return -1;
                            return 1;
                        }
                    }
                }
            });
            return rows;
        }

        public void ConfigureGrid()
        {
            // Settings exist only after a Bind, so before that the dialog is not shown.
            if( m_settings == null)
                return;

            var dgColumns = new List<DataGridViewColumn>();
            foreach( DataGridViewColumn col in dgvDeliveries.Columns)
            {
                // Permanently hidden columns are not offered in the dialog.
                if( !m_permanentNotVisibleColumns.Contains( col.Name))
                    dgColumns.Add( col);
            }

            frmDeliveriesGridSettings sform = new frmDeliveriesGridSettings( dgColumns);
            // Nothing is saved or changed unless the dialog returns OK.
            if( sform.ShowDialog( this) == DialogResult.OK)
            {
                // Ustawienia zmienione, więc zastępujemy listę ukrytych kolumn.
                m_settings.HiddenColumns = sform.HiddenColumns;
                SaveSettings();

                // Dostosowanie tabeli.
                foreach( DataGridViewColumn dgColumn in dgvDeliveries.Columns)
                {
                    // A column is visible only if neither the user nor the feature flags hide it.
                    dgColumn.Visible = !m_settings.HiddenColumns.Contains( dgColumn.Name) &&
                                       !m_permanentNotVisibleColumns.Contains( dgColumn.Name);
                }
            }
        }


        private void SaveSettings()
        {
            // Serialized with the same serializer factory LoadSettings uses, so saved XML reads
            // back.
            XmlSerializer serializer = SelvaRioSerializerFactory.Create( typeof( DeliveriesGridSettings));
            StringBuilder sb = new StringBuilder();
            using( StringWriter writer = new StringWriter( sb))
            {
                serializer.Serialize( writer, m_settings);
            }
            string xmlData = sb.ToString();
            // Same key as LoadSettings, so the settings stay tied to this form, parent and control
            // name.
            var sessionKey = GenerateSessionKey(); 
            GridSettingsDAO.Instance.SaveSettings( xmlData, sessionKey
                                                 , Ustawienia.IdUzytkownika, GridSettingsTypes.DeliveriesGrid);
        }


        /// <summary>
        /// Zwiększa ilość pobraną z dostawy o podanym ID, nie wyzwalając event-a, jeżeli to konieczne.
        /// </summary>
        internal bool IncrementAmountForDelivery( int deliveryID, decimal amount, bool fireChangeEvent)
        {
            // When no event is wanted, the flag makes OnCellValueChanged skip the write; the
            // finally block clears it only in that case.
            if( !fireChangeEvent)
                m_blockReloading = true;
            try
            {
                foreach( DataGridViewRow r in dgvDeliveries.Rows)
                {
                    if( deliveryID == (int)r.Cells[ COL_ID].Value)
                    {
                        decimal currAmount = (decimal)r.Cells[ COL_EDIT].Value;
                        decimal maxAmount = (decimal)r.Cells[ COL_QUANTITY].Value;
                        // Only the row quantity limits the sum; reservations and minimums are not
                        // checked. Example: edit 3, quantity 5, adding 2 gives 5 and true; adding
                        // 3 leaves the row unchanged and returns false.
                        if( currAmount + amount <= maxAmount)
                        {
                            r.Cells[ COL_EDIT].Value = currAmount + amount;
                            return true;
                        }
                        return false;
                    }
                }
            }
            finally
            {
                if( !fireChangeEvent)
                    m_blockReloading = false;
            }
            // No row has this delivery ID.
            return false;
        }


        internal void SelectForBatch( string batch, decimal qty)
        {
            // Does nothing when series tracking is off or no batch is given.
            if( !Ustawienia.Serie || batch == null)
                return;

            // The flag is raised only for a positive quantity; with qty 0 or less each write goes
            // through OnCellValueChanged.
            if( qty > 0)
                m_blockReloading = true;
            var qtyToSelect = qty;
            try
            {
                foreach( DataGridViewRow r in DeliveryUtils.LifoFifoOrder( dgvDeliveries))
                {
                    // Rows of the chosen series take quantity and every other row is reset to 0.
                    if( ( r.Cells[ COL_SERIES].Value?.ToString() ?? "") == batch)
                    {
                        if( qty > 0)
                        {
                            // Fills matching rows in order until qty is used up: batch rows of 4
                            // and 6 with qty 7 get 4 and 3; later matching rows get 0.
                            r.Cells[ COL_EDIT].Value = Math.Min( (decimal)r.Cells[ COL_QUANTITY].Value, qtyToSelect);
                            qtyToSelect -= (decimal)r.Cells[ COL_EDIT].Value;
                        }
                        else
                        {
                            // With no quantity given, each row of the batch is taken in full.
                            r.Cells[ COL_EDIT].Value = (decimal)r.Cells[ COL_QUANTITY].Value;
                        }
                    }
                    else
                    {
                        r.Cells[ COL_EDIT].Value = 0m;
                    }
                }
            }
            finally
            {
                m_blockReloading = false;
            }
        }


        private void btnSettings_Click( object sender, EventArgs e)
        {
            try
            {
                ConfigureGrid();
            }
            catch( Exception ex)
            {
                MsgBox.ShowError( ex, @"Błąd: @1", ex.Message);
            }
        }


        internal void SortIfVisible( string columnName, ListSortDirection direction)
        {
            // Sorting is skipped when the column is missing or hidden.
            if( !dgvDeliveries.Columns.Contains( columnName)
                ||
                !dgvDeliveries.Columns[ columnName].Visible)
            {
                return;
            }

            dgvDeliveries.Sort( dgvDeliveries.Columns[ columnName], direction);
        }


        private void dgvDeliveries_CellMouseDoubleClick( object sender, DataGridViewCellMouseEventArgs e)
        {
            if( e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Double-clicks on the edit column are left for editing and do not open the source
            // document.
            if( string.Compare( dgvDeliveries.Columns[ e.ColumnIndex].Name, COL_EDIT, true) == 0)
                return;

            object idObj = dgvDeliveries.Rows[ e.RowIndex].Cells[ ucDeliveries.COL_ID].Value;
            // Opens the document that owns this delivery, after checking that it exists.
            if( idObj is int)
            {
                DocumentDAO ddao = new DocumentDAO();
                int documentID = ddao.GetDocumentIDForElementID( (int)idObj);
                if( ddao.Exists( documentID))
                {
                    RRM docType = ddao.GetDocumentType( documentID);
                    Program.g_FormaGlowna.ViewDocumentModal( documentID, docType);
                }
            }
        }


        /// <summary>
        /// DBNull or any other non-decimal value counts as 0, so empty edit cells add nothing to
        /// sums.
        /// </summary>
        private decimal ColEditValue( DataGridViewRow row)
        {
            return ( row.Cells[ COL_EDIT].Value is decimal) ? (decimal)row.Cells[ COL_EDIT].Value : 0;
        }


        /// <summary>
        /// Returns defValue when the column is missing or its value is not a decimal, so optional
        /// columns can be read without checks.
        /// </summary>
        private decimal ColDecValue( DataGridViewRow row, string colName, decimal defValue)
        {
            if( !dgvDeliveries.Columns.Contains( colName))
            {
                return defValue;
            }
            var val = row.Cells[ colName].Value;
            return (val is decimal) ? (decimal)val : defValue;
        }


        private void dgvDeliveries_CellMouseUp( object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on real rows with an int ID open the menu.
            if( e.Button != MouseButtons.Right)
            {
                return;
            }

            if( e.RowIndex < 0)
            {
                return;
            }

            if( e.RowIndex >= dgvDeliveries.Rows.Count)
            {
                return;
            }

            // Get the element ID
            var idObj = dgvDeliveries[ COL_ID, e.RowIndex].Value;
            if( !( idObj is int))
            {
                return;
            }

            ShowContextMenu( (int)idObj, e);
        }


        protected virtual void ShowContextMenu( int elementID, DataGridViewCellMouseEventArgs e)
        {
            // Collects the emission and reservation documents that use this delivery, to list them
            // in the context menu.
            DocumentDAO dao = new DocumentDAO();
            List<DocumentElement> emissions = dao.GetEmissionsDocsFromElementID( elementID);
            List<DocumentElement> reservations = dao.GetReservationDocsFromElementID( elementID);


            var articleID = dao.GetElementArticleID( elementID);
            var delivDocumentID = dao.GetDocumentIDForElementID( elementID);
            mnuEmissions.Text = Str.FormatMessage( T.R("Wydania towaru @1 z dostawy @2")
                                                 , ArticlesDAO.Instance.GetArticleName( articleID), dao.GetNumber( delivDocumentID));
            mnuReservations.Text = Str.FormatMessage( T.R("Rezerwacje towaru @1 z dostawy @2")
                                                    , ArticlesDAO.Instance.GetArticleName( articleID), dao.GetNumber( delivDocumentID));

            // Items from the previous right-click are removed first so the lists do not grow on
            // each click.
            mnuEmissions.DropDownItems.Clear();
            if( emissions.Count > 0)
            {
                foreach( var docElem in emissions)
                {
                    var menuItem = new ToolStripMenuItem( Str.FormatMessage( "@1 - @2 @3"
                                                                           , dao.GetNumber( docElem.DocumentID)
                                                                           , Math.Abs( docElem.Amount).ToString( Fmt.FormatIlosci())
                                                                           , ArticlesDAO.Instance.GetArticleUnit( docElem.ArticleID)));
                    // The document ID in Tag is what viewRelatedDocumentItem_Click opens; amounts
                    // are shown as absolute values.
                    menuItem.Tag = docElem.DocumentID;
                    menuItem.Click += viewRelatedDocumentItem_Click;
                    mnuEmissions.DropDownItems.Add( menuItem);
                }
            }
            else
            {
                // A placeholder item with no Tag and no click handler stands in for an empty list.
                mnuEmissions.DropDownItems.Add( new ToolStripMenuItem( T.R("Brak")));
            }

            mnuReservations.DropDownItems.Clear();
            if( reservations.Count > 0)
            {
                foreach( var docElem in reservations)
                {
                    var menuItem = new ToolStripMenuItem( Str.FormatMessage( "@1 - @2 @3"
                                                                           , dao.GetNumber( docElem.DocumentID)
                                                                           , Math.Abs( docElem.Amount).ToString( Fmt.FormatIlosci())
                                                                           , ArticlesDAO.Instance.GetArticleUnit( docElem.ArticleID)));
                    menuItem.Tag = docElem.DocumentID;
                    menuItem.Click += viewRelatedDocumentItem_Click;
                    mnuReservations.DropDownItems.Add( menuItem);
                }
            }
            else
            {
                mnuReservations.DropDownItems.Add( new ToolStripMenuItem( T.R("Brak")));
            }

            // The mouse coordinates are relative to the clicked cell, so the cell's origin in the
            // grid is added before converting to screen coordinates.
            var cellDispRect = dgvDeliveries.GetCellDisplayRectangle( e.ColumnIndex, e.RowIndex, false);
            ctxEmissions.Show( dgvDeliveries.PointToScreen( new Point( e.X + cellDispRect.X, e.Y + cellDispRect.Y)));
        }


        private void viewRelatedDocumentItem_Click( object sender, EventArgs e)
        {
            // Placeholder items have no int Tag and are ignored.
            if( sender is ToolStripMenuItem
                &&
                ( (ToolStripMenuItem)sender).Tag is int)
            {
                var dao = new DocumentDAO();
                var documentID = (int)( (ToolStripMenuItem)sender).Tag;
                // The document may have been removed since the menu was built, so its existence is
                // checked again.
                if( dao.Exists( documentID))
                {
                    var docType = dao.GetDocumentType( documentID);
                    Program.g_FormaGlowna.ViewDocumentModal( documentID, docType);
                }
                else
                {
                    MsgBox.ShowWarning( @"Dokument o podanym ID nie istnieje: @1", documentID);
                }
            }
        }


        protected override void Dispose( bool disposing)
        {
            // Disposes the components container holding the error provider, tooltip and context
            // menu.
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing);
        }


        /// <summary>
        /// Builds the group box, settings button, warning label, grid and context menu; the grid
        /// does not allow adding or deleting rows, enters edit mode on focus, and its four event
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.lblKilkaDostaw = new System.Windows.Forms.Label();
            this.dgvDeliveries = new System.Windows.Forms.DataGridView();
            this.label = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components);
            this.ctxEmissions = new System.Windows.Forms.ContextMenuStrip( this.components);
            this.mnuEmissions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReservations = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.ctxEmissions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add( this.btnSettings);
            this.groupBox.Controls.Add( this.lblKilkaDostaw);
            this.groupBox.Controls.Add( this.dgvDeliveries);
            this.groupBox.Controls.Add( this.label);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point( 0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size( 380, 238);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Dostawy";
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.BackgroundImage = global::magazyn.Properties.Resources.Settings;
            this.btnSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSettings.Location = new System.Drawing.Point( 361, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size( 17, 17);
            this.btnSettings.TabIndex = 302;
            this.toolTip1.SetToolTip( this.btnSettings, "Konfiguracja tabeli dostaw");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Visible = false;
            this.btnSettings.Click += new System.EventHandler( this.btnSettings_Click);
            // 
            // lblKilkaDostaw
            // 
            this.lblKilkaDostaw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKilkaDostaw.AutoSize = true;
            this.lblKilkaDostaw.BackColor = System.Drawing.Color.Yellow;
            this.lblKilkaDostaw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblKilkaDostaw.Location = new System.Drawing.Point( 174, 1);
            this.lblKilkaDostaw.Name = "lblKilkaDostaw";
            this.lblKilkaDostaw.Size = new System.Drawing.Size( 182, 15);
            this.lblKilkaDostaw.TabIndex = 301;
            this.lblKilkaDostaw.Text = "UWAGA: Stany obejmują 2 dostawy:";
            this.lblKilkaDostaw.Visible = false;
            // 
            // dgvDeliveries
            // 
            this.dgvDeliveries.AllowUserToAddRows = false;
            this.dgvDeliveries.AllowUserToDeleteRows = false;
            this.dgvDeliveries.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDeliveries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDeliveries.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDeliveries.Location = new System.Drawing.Point( 3, 16);
            this.dgvDeliveries.Name = "dgvDeliveries";
            this.dgvDeliveries.RowHeadersVisible = false;
            this.dgvDeliveries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDeliveries.Size = new System.Drawing.Size( 374, 219);
            this.dgvDeliveries.TabIndex = 1;
            this.dgvDeliveries.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler( this.dgvDeliveries_CellValueChanged);
            this.dgvDeliveries.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler( this.dgvDeliveries_CellMouseUp);
            this.dgvDeliveries.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler( this.dgvDeliveries_CellMouseDoubleClick);
            this.dgvDeliveries.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.dgvDeliveries_DataError);
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point( 82, 1);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size( 0, 13);
            this.label.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ctxEmissions
            // 
            this.ctxEmissions.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mnuEmissions,
            this.mnuReservations});
            this.ctxEmissions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ctxEmissions.Name = "ctxEmissions";
            this.ctxEmissions.Size = new System.Drawing.Size( 133, 48);
            // 
            // mnuEmissions
            // 
            this.mnuEmissions.Name = "mnuEmissions";
            this.mnuEmissions.Size = new System.Drawing.Size( 132, 22);
            this.mnuEmissions.Text = "Wydania";
            // 
            // mnuReservations
            // 
            this.mnuReservations.Name = "mnuReservations";
            this.mnuReservations.Size = new System.Drawing.Size( 132, 22);
            this.mnuReservations.Text = "Rezerwacje";
            // 
            // ucDeliveries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.groupBox);
            this.Name = "ucDeliveries";
            this.Size = new System.Drawing.Size( 380, 238);
            this.groupBox.ResumeLayout( false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ctxEmissions.ResumeLayout( false);
            this.ResumeLayout( false);
        }
    }
}
