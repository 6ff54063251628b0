/*
 * Lets the user choose which serial numbers an outgoing document line takes. The left list shows
 * serials still on stock for the given deliveries, the right list shows serials placed on the
 * document, and "->" / "<-" move the selected rows between them. Construct stores the deliveries,
 * element, article, date and mode, builds the controls, fills both lists and fills the delivery
 * combo. Every move re-runs CheckSerialNumbers, which enables OK only when counts match: per
 * delivery in normal mode, or as a total against m_amount in loose mode. SerialNumbers,
 * ReverseSerialNumbers and MapItemsToDeliveries then regroup the chosen rows by article, and
 * reverse mode swaps which list is filled from stock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Forms.Base;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.DedicatedColumns;
using System.Data.SqlClient;
using magazyn.Logika.Model.Libraries;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// The form is its own IComparer so both ListViews can use it as ListViewItemSorter. Both lists
    /// share the sort column and direction held in m_columnToSortIndex and m_sortOrder.
    /// </summary>
    public class frmSerialNumbersWZ : SelvaRioForm, System.Collections.IComparer
    {
        /// <summary>
        /// Deliveries this dialog works with. Every ListViewItem's Tag is one of these Delivery
        /// objects, and all per-delivery counting matches rows to deliveries by Id.
        /// </summary>
        private System.Collections.Generic.List<Delivery> m_deliveries;
        /// <summary>
        /// Serials selected and moved to the document list on Load. It stays null unless a non-null
        /// sequence was passed to Construct.
        /// </summary>
        private System.Collections.Generic.List<string> m_preferedSerials;
        /// <summary>
        /// When true, only the total number of rows on the document list is checked against
        /// m_amount, whatever delivery they come from. chkLooseMode toggles it.
        /// </summary>
        private bool m_looseMode;
        /// <summary>
        /// Besides showing chkLooseMode, this flag switches AutoAssign off, so every delivery is
        /// handled by hand.
        /// </summary>
        private bool m_allowLooseMode;
        /// <summary>
        /// Swaps the roles of the lists: stock serials are loaded into the document list, and the
        /// serials already on the element go to the available list.
        /// </summary>
        private bool m_reverseMode;

        /// <summary>
        /// Current sort direction. Sort alternates it between Ascending and Descending when the
        /// same column is clicked again.
        /// </summary>
        private System.Windows.Forms.SortOrder m_sortOrder;
        /// <summary>
        /// Each arrow suffix is exactly two characters (space plus arrow). ClearHeaderArrow relies
        /// on that length when trimming header text.
        /// </summary>
        private const string AscArrow = " ▲";
        private const string DescArrow = " ▼";

        /// <summary>
        /// Row under the most recent right-click on a row, read by mnuDedColsEdit_Click.
        /// </summary>
        private ListViewItem m_clickedListViewItem;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lvAvailableSN;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ListView lvDocumentSN;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOK;
        private System.Windows.Forms.Label lblExclamation;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.ComboBox cmbDeliveries;
        private System.Windows.Forms.Button btnSelectDelivery;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnAutoAssign;
        private System.Windows.Forms.CheckBox chkLooseMode;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDedColsEdit;

        /// <summary>
        /// Shared DAO instance used for serial lookups, deliveries and future-document checks.
        /// </summary>
        private SerialNumbersDAO m_dao = SerialNumbersDAO.Instance;
        /// <summary>
        /// -1 means no existing element; FillSNLists only loads already assigned serials when this
        /// is positive.
        /// </summary>
        private int m_elementID = -1;
        /// <summary>
        /// When positive, all rows belong to one article: the article-name column is hidden and
        /// this id is used for dedicated-column lookups. Otherwise each delivery's own ArticleID is
        /// used.
        /// </summary>
        private int m_articleID = -1;
        private DateTime m_documentDate = DateTime.Now;
        /// <summary>
        /// Required total of serials in loose mode; the first constructor sets it.
        /// </summary>
        private int m_amount = -1;
        /// <summary>
        /// -1 until a header is clicked, and while it is negative Compare treats all rows as equal.
        /// </summary>
        private int m_columnToSortIndex = -1;


        protected int ElementID
        {
            get { return m_elementID; }
            set { m_elementID = value; }
        }

        protected int ArticleID
        {
            get { return m_articleID; }
            set { m_articleID = value; }
        }

        protected System.Collections.Generic.List<Delivery> Deliveries
        {
            get { return m_deliveries; }
        }

        public List<string> PreferedSerials
        {
            get { return m_preferedSerials; }
            set { m_preferedSerials = value; }
        }

        public int Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        public bool LooseMode
        {
            get { return m_looseMode; }
            set { m_looseMode = value; }
        }

        /// <summary>
        /// chkLooseMode is null until InitializeComponent has run, so the value is always stored
        /// but the checkbox visibility is only set when the control exists. The designer creates
        /// the checkbox hidden.
        /// </summary>
        public bool AllowLooseMode
        {
            get { return m_allowLooseMode; }
            set
            {
                m_allowLooseMode = value;
                if (chkLooseMode != null)
                {
                    chkLooseMode.Visible = value;
                }
            }
        }

        /// <summary>
        /// True only when neither loose mode nor allowed loose mode is on and the
        /// Ustawienia.AutomatycznieSN setting is set. When true, deliveries that are fully taken
        /// (Amount == AvailableAmount) or not touched (Amount == 0) are left out of the lists, and
        /// their serials come straight from stock.
        /// </summary>
        protected bool AutoAssign
        {
            get
            {
                if (m_looseMode) return false;
                if (m_allowLooseMode) return false;
                return Ustawienia.AutomatycznieSN;
            }
        }

        /// <summary>
        /// Maps article id to the serials going onto the document. Loose mode groups every
        /// document-list row by the article of its delivery. Otherwise it goes delivery by
        /// delivery, reading rows from the list or, for auto-assigned deliveries, the whole stock.
        /// Count mismatches throw, so callers get either a complete map or an exception. Returns
        /// null in the designer.
        /// </summary>
        public virtual Dictionary<int, List<string>> SerialNumbers
        {
            get
            {
                if (DesignMode) return null;

                Dictionary<int, List<string>> ret = new Dictionary<int, List<string>>();

                if (m_looseMode)
                {
                    foreach (ListViewItem item in lvDocumentSN.Items)
                    {
                        Delivery del = (Delivery)item.Tag;
                        string sn = item.Text;
                        // One database query per row, because the article comes from the
                        // delivery's stock-movement element.
                        int artID = GetArticleForDelivery(del.Id);
                        if (!ret.ContainsKey(artID))
                        {
                            ret[artID] = new List<string>();
                        }
                        ret[artID].Add(sn);
                    }
                }
                else
                {
                    foreach (Delivery d in this.Deliveries)
                    {
                        // A delivery that takes nothing adds no serials and creates no article
                        // key.
                        if (d.Amount == 0) continue;
                        int artID = GetArticleForDelivery(d.Id);
                        List<string> sernums = new List<string>();
                        // Partly taken deliveries, or any delivery when auto-assign is off, use
                        // the rows the user moved. For example, Amount 3 with only 2 tagged rows
                        // throws a message with (2) and 3, unless IgnoreVerification is set.
                        if (d.Amount != d.AvailableAmount || !AutoAssign)
                        {
                            foreach (ListViewItem item in lvDocumentSN.Items)
                            {
                                if (((Delivery)item.Tag).Id == d.Id)
                                    sernums.Add(item.Text);
                            }
                            if (!Ustawienia.IgnoreVerification &&
                                (d.Amount != sernums.Count))
                            {
                                throw new Exception(T.R("Wprowadzono niewłaściwą ilość") + " (" + sernums.Count.ToString() + ") " + T.R("numerów seryjnych. Wymagana ilość:") + " " + d.Amount.ToString());
                            }
                        }
                        else
                        {
                            // Fully taken under auto-assign: the delivery never appeared in the
                            // lists, so all its stock serials are read, and the count must still
                            // equal Amount.
                            sernums = GetSerialNumbersOnStock(d.Id, m_elementID);
                            if (d.Amount != sernums.Count)
                            {
                                throw new Exception(T.R("W bazie znajduje się niewłaściwa ilość") + " (" + sernums.Count.ToString() + ") " + T.R("numerów seryjnych. Wymagana ilość:") + " " + d.Amount.ToString());
                            }
                        }
                        // Several deliveries can share one article. Earlier serials are appended
                        // to the new list, so deliveries A [s1,s2] then B [s3] for the same
                        // article end up as [s3,s1,s2].
                        if (ret.ContainsKey(artID))
                        {
                            sernums.AddRange(ret[artID]);
                        }
                        ret[artID] = sernums;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Reverse-mode counterpart of SerialNumbers. It reads the available list and expects
        /// AvailableAmount - Amount rows per delivery; for example, AvailableAmount 5 and Amount 2
        /// needs 3 rows. Loose mode is rejected up front through
        /// ExceptionHelper.ThrowLMExceptionSoft.
        /// </summary>
        public Dictionary<int, List<string>> ReverseSerialNumbers
        {
            get
            {
                if (DesignMode) return null;

                if (m_looseMode)
                {
                    ExceptionHelper.ThrowLMExceptionSoft("ReverseSerialNumbers prop not supported in loose mode.");
                }

                Dictionary<int, List<string>> ret = new Dictionary<int, List<string>>();
                foreach (Delivery d in this.Deliveries)
                {
                    int artID = GetArticleForDelivery(d.Id);
                    List<string> sernums = new List<string>();
                    // Unlike SerialNumbers there is no skip for Amount 0, so an untouched delivery
                    // counted here needs all its AvailableAmount rows.
                    if (d.Amount != d.AvailableAmount || !AutoAssign)
                    {
                        foreach (ListViewItem item in lvAvailableSN.Items)
                        {
                            if (((Delivery)item.Tag).Id == d.Id)
                                sernums.Add(item.Text);
                        }

                        if (d.AvailableAmount - d.Amount != sernums.Count)
                        {
                            throw new Exception(T.R("Wprowadzono niewłaściwą ilość") + " (" + sernums.Count.ToString() + ") " + T.R("numerów seryjnych. Wymagana ilość:") + " " + (d.AvailableAmount - d.Amount).ToString());
                        }
                    }
                    else
                    {
                        // Under auto-assign only untouched deliveries with stock read from the
                        // database. Other auto-assigned deliveries keep an empty list, but their
                        // article key is still written.
                        if (d.Amount == 0 && d.AvailableAmount > 0)
                        {
                            sernums = GetSerialNumbersOnStock(d.Id, m_elementID);
                            if (d.Amount != sernums.Count)
                            {
                                throw new Exception(T.R("W bazie znajduje się niewłaściwa ilość") + " (" + sernums.Count.ToString() + ") " + T.R("numerów seryjnych. Wymagana ilość:") + " " + d.Amount.ToString());
                            }
                        }
                    }
                    if (ret.ContainsKey(artID))
                    {
                        sernums.AddRange(ret[artID]);
                    }
                    ret[artID] = sernums;
                }

                return ret;
            }
        }

        /// <summary>
        /// Picks the reverse or normal serial map according to m_reverseMode, then asks the DAO to
        /// map each article's serials to deliveries as of the document date.
        /// NoDeliveryForSerialAction.Exception is passed so that a serial with no delivery is not
        /// silently dropped. Any exception from the serial properties passes through unchanged.
        /// </summary>
        public virtual Dictionary<int, Dictionary<int, decimal>> MapItemsToDeliveries
        {
            get
            {
                Dictionary<int, Dictionary<int, decimal>> ret = new Dictionary<int, Dictionary<int, decimal>>();

                Dictionary<int, List<string>> serialNumbers = null;
                if (m_reverseMode)
                {
                    serialNumbers = this.ReverseSerialNumbers;
                }
                else
                {
                    serialNumbers = this.SerialNumbers;
                }

                foreach (int artID in serialNumbers.Keys)
                {
                    ret.Add(artID, m_dao.GetDeliveriesMapForSerials(serialNumbers[artID], artID, m_documentDate, SerialNumbersDAO.NoDeliveryForSerialAction.Exception));
                }

                return ret;
            }
        }

        protected bool ReverseMode
        {
            get { return m_reverseMode; }
            set { m_reverseMode = value; }
        }

        /// <summary>
        /// Lets derived forms read the document list directly.
        /// </summary>
        protected ListView LvDocumentSN
        {
            get { return lvDocumentSN; }
        }


        /// <summary>
        /// Always opens in loose mode with a required total. A positive articleID loads that
        /// article's deliveries at docDate. A non-positive one is negated and handled as a library:
        /// deliveries come from DeliveryUtils.FromLibrary, and the total is recomputed from library
        /// elements that need serials. For example, an element at 2 per unit with amount 3 adds 6,
        /// while one at 0.5 per unit gives 1.5 and is rejected as a fraction.
        /// </summary>
        public frmSerialNumbersWZ(int elementID, int articleID,
            DateTime docDate, decimal amount)
        {
            if (amount != Math.Floor(amount))
            {
                ExceptionHelper.ThrowLMExceptionSoft("Amount of serial numbers must not be a fraction.");
            }
            // The cast is exact because fractions were rejected just above; the library branch
            // later overwrites this value.
            m_amount = (int)amount;
            m_looseMode = true;
            List<Delivery> _deliveries = null;
            if (articleID > 0)
            {
                _deliveries = DeliveryUtils.DeliveriesForArticle(articleID, docDate);
                if (elementID > 0)
                {
                    // Deliveries of serials already on the element are added when missing, so
                    // those serials can be matched to a delivery and shown.
                    foreach (string _s in GetSerialNumbers(elementID))
                    {
                        Delivery _d = m_dao.GetDelivery(_s, articleID, docDate);
                        // A serial without a delivery at the document date is skipped here.
                        if (_d == null)
                            continue;

                        // ContainsDelivery compares by Id, so a delivery already in the list is
                        // not added twice.
                        if (!ContainsDelivery(_d, _deliveries))
                        {
                            _deliveries.Add(_d);
                        }
                    }
                }
            }
            else
            {
                _deliveries = DeliveryUtils.FromLibrary(-articleID, amount, docDate);
                List<LibraryElement> _elements = LibraryDAO.Instance.GetLibraryElements(-articleID);
                m_amount = 0;
                foreach (LibraryElement _element in _elements)
                {
                    int _itemId = _element.ArticleID;
                    if (SerialNumbersDAO.Instance.RequireSerials(_itemId))
                    {
                        if (_element.Amount * amount != Math.Floor(_element.Amount * amount))
                        {
                            ExceptionHelper.ThrowLMExceptionSoft("Amount of serial numbers must not be a fraction.");
                        }
                        m_amount += (int)(_element.Amount * amount);
                    }
                }
            }
            Construct(_deliveries, elementID, articleID, docDate, false, null);
        }

        /// <summary>
        /// Normal (per-delivery) mode with serials preselected and moved to the document list on
        /// Load.
        /// </summary>
        public frmSerialNumbersWZ(
            List<Delivery> deliveries,
            int elementID, int articleID,
            DateTime docDate,
            IEnumerable<string> preferedSerials
            )
        {
            Construct(deliveries, elementID, articleID, docDate, false, preferedSerials);
        }


        /// <summary>
        /// Normal mode without preselection; m_looseMode keeps its default false.
        /// </summary>
        public frmSerialNumbersWZ(
            System.Collections.Generic.List<Delivery> deliveries,
            int elementID, int articleID,
            DateTime docDate)
        {
            Construct(deliveries, elementID, articleID, docDate, false, null);
        }


        /// <summary>
        /// Reverse mode is only reachable through this constructor.
        /// </summary>
        public frmSerialNumbersWZ(
            System.Collections.Generic.List<Delivery> deliveries,
            int elementID, int articleID,
            DateTime docDate,
            bool reverseMode)
        {
            Construct(deliveries, elementID, articleID, docDate, reverseMode, null);
        }


        /// <summary>
        /// Shared setup for all constructors. Fields must be assigned before the lists are filled,
        /// and InitializeComponent must run before FillSNLists and FillDeliveriesCombo touch the
        /// controls. Preferred serials together with reverse mode are rejected with an exception.
        /// </summary>
        private void Construct(
            System.Collections.Generic.List<Delivery> deliveries,
            int elementID, int articleID,
            DateTime docDate,
            bool reverseMode,
            IEnumerable<string> preferedSerials)
        {
            if ((preferedSerials != null) & reverseMode)
            {
                throw new Exception(T.R("Okno nie obsługuje numerów seryjnych."));
            }
            this.m_deliveries = deliveries;
            this.m_elementID = elementID;
            this.m_articleID = articleID;
            this.m_reverseMode = reverseMode;
            this.m_documentDate = docDate;
            if (preferedSerials != null)
            {
                m_preferedSerials = new List<string>(preferedSerials);
            }

            // The controls exist only from this point on; the fill methods below need them.
            InitializeComponent();

            T.Translate(this);
            // FillSNLists can throw when an existing serial has no delivery but is used on later
            // documents. The exception leaves the constructor.
            FillSNLists();
            FillDeliveriesCombo();

            if (articleID > 0)
            {
                Text = Str.FormatMessage(T.R("Wybór numerów seryjnych dla towaru: @1"), 
                    ArticlesDAO.Instance.GetArticleName(articleID));
            }

            // Sets the initial button state from the freshly filled lists.
            UpdateButtons();

            // When the document list starts empty, a hint replaces the count message.
            if (lvDocumentSN.Items.Count == 0)
            {
                lblExclamation.Text = 
                    T.R("Zaznacz w lewym oknie numery seryjne a następnie naciśnij '->' aby dokonać wyboru numerów.");
            }
        }

        #region Zdarzenia ogólne


        /// <summary>
        /// Selects every available row whose text exactly (case-sensitively) equals a preferred
        /// serial, then runs the Add button so the same checks and moves apply as for a user click.
        /// Preferred serials not present on the available list are simply not selected.
        /// </summary>
        private void frmSerialNumbersWZ_Load(object sender, EventArgs e)
        {
            if (m_preferedSerials != null && m_preferedSerials.Count > 0)
            {
                lvAvailableSN.SelectedItems.Clear();
                foreach (string preferedSN in m_preferedSerials)
                {
                    #region Zaznaczanie wierszy do przyjęcia
                    foreach (ListViewItem item in lvAvailableSN.Items)
                    {
                        if (item.Text == preferedSN)
                        {
                            item.Selected = true;
                        }
                    }
                    #endregion
                }
                btnAdd.PerformClick();
            }
            // Syncs the checkbox with the mode chosen by the constructor. A changed value raises
            // CheckedChanged, which re-runs CheckSerialNumbers.
            chkLooseMode.Checked = m_looseMode;
        }

        #endregion

        /// <summary>
        /// Fills the combo used by "select serials from delivery". AutoAssign is already false in
        /// loose or allowed-loose mode, so the condition reduces to: every delivery when
        /// auto-assign is off, otherwise only partly taken ones. For example, (Amount 2, Available
        /// 5) is listed, while (5,5) and (0,4) are not.
        /// </summary>
        private void FillDeliveriesCombo()
        {
            cmbDeliveries.Items.Clear();
            foreach (Delivery d in m_deliveries)
            {
                if ((d.Amount != 0 && d.Amount != d.AvailableAmount) ||
                    (!AutoAssign || m_looseMode || AllowLooseMode))
                {
                    cmbDeliveries.Items.Add(d);
                }
            }
        }


        #region Operacje na numerach seryjnych 


        /// <summary>
        /// Rebuilds both lists from scratch: six fixed columns plus one per dedicated column, all
        /// sized with width -2 (fit to header). Serials already on the element go to the secondary
        /// list first. Stock serials of each delivery then go to the primary list unless the same
        /// text is already in the secondary one.
        /// </summary>
        private void FillSNLists()
        {
            // Clear drops the designer-defined columns and rows as well as items, so the column
            // indexes below start from zero.
            lvDocumentSN.Clear();
            lvAvailableSN.Clear();

            // Both lists share this form as comparer, and with it the sort column and direction.
            lvDocumentSN.ListViewItemSorter = this;
            lvAvailableSN.ListViewItemSorter = this;

            lvDocumentSN.Columns.Add(T.R("Numer seryjny"), -2);
            lvDocumentSN.Columns.Add(T.R("Nazwa towaru"), -2);
            lvDocumentSN.Columns.Add(T.R("Numer dokumentu"), -2);
            lvDocumentSN.Columns.Add(T.R("Data dokumentu"), -2);
            lvDocumentSN.Columns.Add(T.R("Numer serii"), -2);
            lvDocumentSN.Columns.Add(T.R("Data ważności"), -2);

            lvAvailableSN.Columns.Add(T.R("Numer seryjny"), -2);
            lvAvailableSN.Columns.Add(T.R("Nazwa towaru"), -2);
            lvAvailableSN.Columns.Add(T.R("Numer dokumentu"), -2);
            lvAvailableSN.Columns.Add(T.R("Data dokumentu"), -2);
            lvAvailableSN.Columns.Add(T.R("Numer serii"), -2);
            lvAvailableSN.Columns.Add(T.R("Data ważności"), -2);

            List<DedicatedColumn> dedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);

            foreach (DedicatedColumn dedCol in dedCols)
            {
                lvAvailableSN.Columns.Add(dedCol.Name, -2);
                lvDocumentSN.Columns.Add(dedCol.Name, -2);
            }

            // Columns 4 and 5 are batch number and batch date, hidden by zero width when the
            // Ustawienia.Serie setting is off.
            if (!Ustawienia.Serie)
            {
                lvAvailableSN.Columns[5].Width = lvAvailableSN.Columns[4].Width = 0;
                lvDocumentSN.Columns[5].Width = lvDocumentSN.Columns[4].Width = 0;
            }

            if (m_articleID > 0)
            {
                lvAvailableSN.Columns[1].Width = lvDocumentSN.Columns[1].Width = 0;
            }

            // Normal mode puts stock serials on the left and existing serials on the right;
            // reverse mode swaps them.
            ListView primaryArea = lvAvailableSN;
            ListView secondaryArea = lvDocumentSN;
            if (m_reverseMode)
            {
                primaryArea = lvDocumentSN;
                secondaryArea = lvAvailableSN;
            }

            if (m_elementID > 0)
            {
                List<string> sernums = GetSerialNumbers(m_elementID);
                foreach (string sn in sernums)
                {
                    // przepisuje numery seryjne z usuwanego dokumentu lub 
                    // z dokumentu, który nadpisuje

                    bool deliveryFound = false;
                    // Null when the serial's delivery, as found by the SQL query, is not among
                    // m_deliveries.
                    Delivery _localDelivery = GetLocalDeliveryForSN(sn, m_documentDate);
                    if (_localDelivery != null)
                    {
                        deliveryFound = true;
                    } 

                    if (deliveryFound)
                    {
                        // Matches the AutoAssign rule: serials of fully taken or untouched
                        // deliveries are not shown, because the properties read those from stock.
                        if (AutoAssign &&
                            (_localDelivery.Amount == _localDelivery.AvailableAmount ||
                            _localDelivery.Amount == 0))
                        {
                            continue;
                        }

                        ListViewItem it = CreateSNListViewItem(sn, _localDelivery);
                        secondaryArea.Items.Add(it);
                    } 
                    else if (!deliveryFound)
                    {
                        string _docIdNumbers = "";
                        if (m_dao.IsSerialNumberUsedInFutureDocuments(m_articleID, sn, m_documentDate, out _docIdNumbers))
                        {
                            throw new Exception(T.R("Bieżąca edycja spowoduje usunięcie numeru seryjnego") + " [" +
                                sn + "] " + T.R("z dostawy") + " [" + (_localDelivery != null ? _localDelivery.DocumentNumber : "<pusta>") + "] " +
                                T.R("podczas gdy jest on używany na następujących dokumentach:") + " " +
                                _docIdNumbers);
                        }
                    }
                }
            }

            foreach (Delivery delivery in m_deliveries)
            {
                // Same auto-assign skip as above, applied to the stock side.
                if (AutoAssign &&
                    (delivery.AvailableAmount == delivery.Amount ||
                    delivery.Amount == 0))
                {
                    continue;
                }

                foreach (string sn in GetAvailableSerialsFromDelivery(delivery.Id))
                {
                    // Linear scan by text, so a serial already placed in the secondary list is
                    // never shown twice.
                    bool isInSecondary = false;
                    foreach (object o in secondaryArea.Items)
                    {
                        if (((ListViewItem)o).Text == sn)
                        {
                            isInSecondary = true;
                            break;
                        }
                    }
                    if (!isInSecondary)
                    {
                        ListViewItem it = CreateSNListViewItem(sn, delivery);
                        primaryArea.Items.Add(it);
                    }
                }
            }

        }


        /// <summary>
        /// Builds one row in the column order FillSNLists created: serial, article name, document
        /// number, document date, batch number, batch date, then dedicated columns from index 6.
        /// Each dedicated value is read by its own query keyed on article id and serial, and a null
        /// becomes an empty string. The Tag carries the delivery that all counting relies on.
        /// </summary>
        private ListViewItem CreateSNListViewItem(string sn, Delivery d)
        {
            int basicDef = 6;
            // The same call FillSNLists used, so the dedicated columns line up with the headers.
            List<DedicatedColumn> dedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);

            string[] itt = new string[basicDef + dedCols.Count];
            itt[0] = sn;
            itt[1] = d.ArticleName;
            itt[2] = d.DocumentNumber;
            itt[3] = d.DocumentDate.ToString() != null ? d.DocumentDate.ToString() : "";
            itt[4] = d.BatchNumber;
            itt[5] = d.BatchDate.ToString() != null ? d.BatchDate.ToString() : "";


            for (int i = 0; i < dedCols.Count; i++)
            {
                object value = db.SqlObjectQ("SELECT " + dedCols[i].Column + " FROM SerialNumbersDC WHERE IDItem = @ItemID AND Number = @SN",
                    new SqlParameter("@ItemID", m_articleID > 0 ? m_articleID : d.ArticleID),
                    new SqlParameter("@SN", sn));
                itt[basicDef + i] = value != null ? value.ToString() : "";
            }

            ListViewItem it = new ListViewItem(itt);
            it.Tag = d;
            return it;
        }


        #endregion




        /// <summary>
        /// Moves the selected available rows to the document list. The selection is copied first,
        /// because removing items changes SelectedItems. In reverse mode, a serial used on later
        /// documents stops the whole move with a warning before any row moves, unless
        /// IgnoreVerification is set.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lvAvailableSN.SelectedItems.Count == 0) return;


            List<ListViewItem> _items = new List<ListViewItem>();

            foreach (ListViewItem item in lvAvailableSN.SelectedItems)
            {
                _items.Add(item);

                string _sn = item.Text;
                string _docIdNumbers = "";
                if (!Ustawienia.IgnoreVerification)
                {
                    if (m_reverseMode && m_dao.IsSerialNumberUsedInFutureDocuments(m_articleID, _sn, m_documentDate, out _docIdNumbers))
                    {
                        MsgBox.ShowWarning("Nie można przenieść numeru seryjnego @1 gdyż jest on używany na dokumencie @2", _sn, _docIdNumbers);
                        return;
                    }
                }
            }

            // The same ListViewItem objects move, so their Tag and dedicated-column values go with
            // them.
            foreach (ListViewItem item in _items)
            {
                lvAvailableSN.Items.Remove(item);
                lvDocumentSN.Items.Add(item);
                lvDocumentSN.SelectedItems.Clear();
                item.Selected = false;
            }

            // Recounts and refreshes the OK button and messages after every move.
            CheckSerialNumbers();
            RefreshColumnsWidth(lvDocumentSN);
        }

        /// <summary>
        /// Mirror of btnAdd_Click. Here the future-document check applies in normal mode, where
        /// taking a serial off the document is the risky direction.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lvDocumentSN.SelectedItems.Count == 0) return;

            List<ListViewItem> _items = new List<ListViewItem>();

            foreach (ListViewItem item in lvDocumentSN.SelectedItems)
            {
                _items.Add(item);

                string _sn = item.Text;
                string _docIdNumbers = "";
                if (!Ustawienia.IgnoreVerification)
                {
                    if (!m_reverseMode && m_dao.IsSerialNumberUsedInFutureDocuments(m_articleID, _sn, m_documentDate, out _docIdNumbers))
                    {
                        MsgBox.ShowWarning("Nie można usunąć numeru seryjnego @1 gdyż jest on używany na dokumencie @2", _sn, _docIdNumbers);
                        return;
                    }
                }
            }

            foreach (ListViewItem item in _items)
            {
                lvDocumentSN.Items.Remove(item);
                lvAvailableSN.Items.Add(item);
                lvAvailableSN.SelectedItems.Clear();
                item.Selected = false;
            }

            CheckSerialNumbers();
            RefreshColumnsWidth(lvAvailableSN);
        }

        /// <summary>
        /// Enter with a matched row selected moves it, then clears the box for the next scan. The
        /// cleared text raises TextChanged, which returns at once on empty text. Empty text ignores
        /// every key.
        /// </summary>
        private void txtSerialNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtSerialNumber.Text == null || txtSerialNumber.Text == string.Empty) return;
            if (e.KeyCode == Keys.Enter && lvAvailableSN.SelectedItems.Count > 0)
            {
                // Lets pending window messages be processed before the rows are moved.
                Application.DoEvents();
                btnAdd_Click(this, new EventArgs());
                
                txtSerialNumber.Text = "";
            }
        }
        


        /// <summary>
        /// Clears the selection, then selects and scrolls to the first available row whose text
        /// equals the typed value, ignoring case. A partial entry therefore leaves nothing
        /// selected.
        /// </summary>
        private void txtSerialNumber_TextChanged(object sender, EventArgs e)
        {
            if (txtSerialNumber.Text == null || txtSerialNumber.Text == string.Empty) return;
            lvAvailableSN.SelectedItems.Clear();
            foreach (ListViewItem item in lvAvailableSN.Items)
            {
                if (string.Compare(item.Text, txtSerialNumber.Text, true) == 0)
                {
                    item.Selected = true;
                    lvAvailableSN.EnsureVisible(item.Index);
                    break;
                }
            }
        }

        #region Zaznaczanie numerów seryjnych


        /// <summary>
        /// Selects every available row whose delivery Id equals the chosen delivery, and scrolls to
        /// the first one.
        /// </summary>
        private void btnSelectDelivery_Click(object sender, EventArgs e)
        {
            if (cmbDeliveries.SelectedItem == null) return;

            Delivery del = (Delivery)cmbDeliveries.SelectedItem;

            lvAvailableSN.SelectedItems.Clear();
            foreach (ListViewItem item in lvAvailableSN.Items)
            {
                if (((Delivery)item.Tag).Id == del.Id)
                {
                    item.Selected = true;
                }
            }
            if (lvAvailableSN.SelectedItems.Count > 0)
            {
                lvAvailableSN.EnsureVisible(lvAvailableSN.SelectedItems[0].Index);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            lvAvailableSN.SelectedItems.Clear();
            foreach (ListViewItem item in lvAvailableSN.Items)
            {
                item.Selected = true;
            }
        }


        #endregion




        /// <summary>
        /// The dialog closes with OK only when the counts check out; otherwise CheckSerialNumbers
        /// has already shown the reason.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckSerialNumbers())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region Zdarzenia dotyczące lewej listy z numerami seryjnymi

        private void lvAvailableSN_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
        
        #endregion

        #region Zdarzenia dotyczące prawej listy z numerami seryjnymi

        private void lvDocumentSN_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }


        #endregion

        /// <summary>
        /// Works only while nothing is on the document and not in reverse mode, the same rule
        /// UpdateButtons applies. In normal mode each delivery with Amount n selects its first n
        /// available rows in list order; for example, Amount 2 with rows s1,s2,s3 selects s1 and
        /// s2. If fewer rows exist, all of them are selected and the check then reports too few. In
        /// loose mode the counter starts at m_amount and is not reset per delivery.
        /// </summary>
        private void btnAutoAssign_Click(object sender, EventArgs e)
        {
            if (m_reverseMode || lvDocumentSN.Items.Count > 0) return;

            lvAvailableSN.SelectedItems.Clear();

            int assAmount = 0;

            if (m_looseMode)
            {
                assAmount = m_amount;
            }

            foreach (Delivery del in m_deliveries)
            {
                if (!m_looseMode)
                {
                    if (del.Amount == 0) continue;
                    assAmount = (int)del.Amount;
                }
                foreach (ListViewItem item in lvAvailableSN.Items)
                {
                    if (((Delivery)item.Tag).Id == del.Id)
                    {
                        item.Selected = true;
                        assAmount--;
                    }
                    if (assAmount <= 0)
                    {
                        break;
                    }
                }
            }

            // Moving through the Add button applies its checks and recount.
            btnAdd.PerformClick();
        }

        /// <summary>
        /// False only when auto-assign is on and every delivery is either untouched or fully taken,
        /// since then the serials can come from stock without the user. For example, (Amount 0,
        /// Available 4) and (5,5) give false, while any (2,5) gives true.
        /// </summary>
        public bool NeedToShowDialog()
        {

            if (!AutoAssign) return true;

            foreach (Delivery del in m_deliveries)
            {
                if (del.Amount != 0 && del.AvailableAmount != del.Amount) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the selection is complete and updates lblOK, lblExclamation and btnOK.
        /// With IgnoreVerification set it returns true and leaves them unchanged. In normal mode
        /// the first mismatched delivery sets the message and stops; for example, Amount 3 with 1
        /// row says too few, with 2 remaining.
        /// </summary>
        protected virtual bool CheckSerialNumbers()
        {
            if (Ustawienia.IgnoreVerification) return true;

            if (m_looseMode)
            {
                if (lvDocumentSN.Items.Count != m_amount)
                {
                    lblExclamation.Visible = true;
                    lblOK.Visible = false;
                    btnOK.Enabled = false;

                    lblExclamation.Text = Str.FormatMessage(T.R("Wybierz dokładnie @1 numerów seryjnych."),
                        m_amount);
                    return false;
                }
            }
            else
            {
                foreach (Delivery d in m_deliveries)
                {
                    // The same set of deliveries the lists were filled for: all of them when
                    // auto-assign is off, otherwise only partly taken ones.
                    if (!AutoAssign || (d.AvailableAmount != d.Amount && d.Amount != 0))
                    {
                        int assNum = 0;
                        foreach (ListViewItem item in lvDocumentSN.Items)
                        {
                            if (((Delivery)item.Tag).Id == d.Id)
                            {
                                assNum++;
                            }
                        }
                        if (assNum != d.Amount)
                        {
                            lblExclamation.Visible = true;
                            lblOK.Visible = false;
                            btnOK.Enabled = false;

                            if (assNum > d.Amount)
                            {
                                lblExclamation.Text = T.R("Za duża ilość numerów seryjnych") + " "
                                    + (String.IsNullOrEmpty(d.ArticleName) ? "" : T.R("dla towaru") + " " + d.ArticleName) + " "
                                    + T.R("z dostawy") + " " + (String.IsNullOrEmpty(d.DocumentNumber) ? T.R("[pusta nazwa]") : d.DocumentNumber)
                                    + ". " + T.R("Oczekiwana ilość numerów to:") + " " + ((int)d.Amount).ToString();
                            }
                            else
                            {
                                lblExclamation.Text = T.R("Za mała ilość numerów seryjnych") + " "
                                    + (String.IsNullOrEmpty(d.ArticleName) ? "" : T.R("dla towaru") + " " + d.ArticleName) + " "
                                    + T.R("z dostawy") + " " + (String.IsNullOrEmpty(d.DocumentNumber) ? T.R("[pusta nazwa]") : d.DocumentNumber)
                                    + ". " + T.R("Oczekiwana ilość numerów to:") + " " + ((int)d.Amount).ToString()
                                    + "\n\n" + T.R("Pozostało do wprowadzenia") + ": " + ((int)(d.Amount - assNum)).ToString();
                            }

                            return false;
                        }
                    }
                }
            }

            lblExclamation.Visible = false;
            lblOK.Visible = true;
            btnOK.Enabled = true;

            return true;

        }

        /// <summary>
        /// Add and Remove follow the selection in their own lists. Auto-assign is only offered on
        /// an empty document list outside reverse mode.
        /// </summary>
        public void UpdateButtons()
        {
            #region Klawiatura
            btnAdd.Enabled = lvAvailableSN.SelectedItems.Count > 0;
            btnRemove.Enabled = lvDocumentSN.SelectedItems.Count > 0;

            if (m_reverseMode) btnAutoAssign.Enabled = false;
            else btnAutoAssign.Enabled = lvDocumentSN.Items.Count == 0;
            #endregion


        }

        /// <summary>
        /// Matches by Id; null or empty input gives false.
        /// </summary>
        private bool ContainsDelivery(Delivery delivery, List<Delivery> deliveries)
        {
            if (deliveries == null || deliveries.Count == 0 || delivery == null) return false;

            foreach (Delivery _del in deliveries)
            {
                if (_del.Id == delivery.Id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Virtual so derived forms can supply stock serials. GetAvailableSerialsFromDelivery
        /// passes -1 as the second id, and the serial properties pass m_elementID.
        /// </summary>
        protected virtual List<string> GetSerialNumbersOnStock(int pzElementID, int wzElementID)
        {
            return m_dao.GetSerialNumbersOnStock(pzElementID, wzElementID);
        }

        protected virtual List<string> GetSerialNumbers(int elementID)
        {
            return m_dao.GetSerialNumbers(elementID);
        }

        /// <summary>
        /// Runs the DeliveriesForSN query with serial, current warehouse, article, uniqueness
        /// setting and docDate as the upper date. It returns the first delivery id from the reader
        /// that is also in m_deliveries, in reader order. The using block disposes the reader on
        /// the early return too.
        /// </summary>
        protected virtual Delivery GetLocalDeliveryForSN(string sn, DateTime docDate)
        {
            using (dbReader rdr = new dbReader("SerialNumbers.DeliveriesForSN.sql",
                                new SqlParameter("@Number", sn),
                                new SqlParameter("@MagazineID", Magazyny.AktualnyMagazyn.Id),
                                new SqlParameter("@ItemID", m_articleID),
                                new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness),
                                new SqlParameter("@MaxDate", docDate)
                                ))
            {

                while (rdr.Read())
                {
                    int _deliveryId = rdr.ColumnInt("IDElementuRuchuMagazynowego");
                    foreach (Delivery _localDelivery in m_deliveries)
                    {
                        if (_localDelivery.Id == _deliveryId)
                        {
                            return _localDelivery;
                        }
                    }
                }
            }
            return null;
        }




        /// <summary>
        /// Re-fits column widths after rows move. The hidden columns are zeroed again because width
        /// -2 would otherwise show them.
        /// </summary>
        private void RefreshColumnsWidth(ListView listView)
        {
            foreach (ColumnHeader header in listView.Columns)
            {
                header.Width = -2;
            }

            if (!Ustawienia.Serie)
                listView.Columns[5].Width = listView.Columns[4].Width = 0;

            if (m_articleID > 0)
            {
                listView.Columns[1].Width = 0;
            }
        }

        /// <summary>
        /// Only changes the mode and recounts. The lists and the delivery combo keep their current
        /// contents.
        /// </summary>
        private void chkLooseMode_CheckedChanged(object sender, EventArgs e)
        {
            m_looseMode = chkLooseMode.Checked;
            CheckSerialNumbers();
        }

        protected virtual List<string> GetAvailableSerialsFromDelivery(int deliveryID)
        {
            return GetSerialNumbersOnStock(deliveryID, -1);
        }

        /// <summary>
        /// Reads the article of a stock-movement element with one query per call.
        /// </summary>
        protected virtual int GetArticleForDelivery(int deliveryID)
        {
            return db.SqlIntQ("SELECT IDTowaru FROM ElementRuchuMagazynowego " +
                "WHERE IDElementuRuchuMagazynowego = @ElementID",
                new SqlParameter("@ElementID", deliveryID));
        }

        private void lvAvailableSN_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Sort(lvAvailableSN, e);
        }

        private void lvDocumentSN_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Sort(lvDocumentSN, e);
        }

        /// <summary>
        /// Because m_columnToSortIndex and m_sortOrder are shared, clicking the same column index
        /// in either list toggles the direction. The previous arrow is removed from this list's
        /// header before the new state is set.
        /// </summary>
        private void Sort(ListView listView, ColumnClickEventArgs e)
        {
            if (e.Column < 0) return;

            ClearHeaderArrow(listView, m_columnToSortIndex);

            if (m_columnToSortIndex == e.Column)
            {
                // SortOrder values are None 0, Ascending 1, Descending 2, and (x % 2) + 1 maps 1
                // to 2, 2 to 1 and 0 to 1.
                m_sortOrder = (System.Windows.Forms.SortOrder)(((int)m_sortOrder % 2) + 1);
            }
            else
            {
                m_sortOrder = System.Windows.Forms.SortOrder.Ascending;
            }
            m_columnToSortIndex = e.Column;

            // Sorting runs through Compare, which reads the state just updated.
            listView.Sort();

            if (m_sortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                listView.Columns[m_columnToSortIndex].Text += AscArrow;
            }
            else if (m_sortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                listView.Columns[m_columnToSortIndex].Text += DescArrow;
            }
            // Widens the column so the header text with its arrow fits.
            listView.AutoResizeColumn(e.Column, ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Strips the last two characters when the header ends with an arrow. Out-of-range indexes,
        /// including the initial -1, are ignored.
        /// </summary>
        private void ClearHeaderArrow(ListView listView, int columnIndex)
        {

            if (columnIndex < 0) return;
            if (columnIndex >= listView.Columns.Count) return;
            if (listView.Columns[columnIndex].Text.EndsWith(AscArrow) ||
                listView.Columns[columnIndex].Text.EndsWith(DescArrow))
            {
                listView.Columns[columnIndex].Text =
                    listView.Columns[columnIndex].Text.Substring(0,
                    listView.Columns[columnIndex].Text.Length - 2);
            }
        }

        /// <summary>
        /// Returns 0 before any column is chosen, when the row has fewer sub-items than the column
        /// index, or when a value is null. Otherwise the sub-items are compared as strings ignoring
        /// case, and the result is negated for descending order.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (m_columnToSortIndex < 0) return 0;

            ListViewItem l1 = (ListViewItem)x;
            ListViewItem l2 = (ListViewItem)y;

            if (m_columnToSortIndex >= l1.SubItems.Count) return 0;

            object l1o = l1.SubItems[m_columnToSortIndex];
            object l2o = l2.SubItems[m_columnToSortIndex];

            if (l1o == null || l2o == null) return 0;

            if (l1o is int || l1o is decimal || l1o is float ||
                l1o is double || l1o is byte || l1o is long)
            {
                decimal l1d = Commons.Utils.Converter.AnyNumberTo<decimal>(l1o);
                decimal l2d = Commons.Utils.Converter.AnyNumberTo<decimal>(l2o);
                if (l1d == l2d) return 0;
                int retVal = 0;
                if (l1d < l2d)
                {
                    retVal = 1;
                }
                else
                {
                    retVal = -1;
                }
                if (m_sortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    return retVal;
                }
                else
                {
                    return -retVal;
                }
            }
            else
            {
                string l1s = l1o.ToString();
                string l2s = l2o.ToString();

                if (m_sortOrder == System.Windows.Forms.SortOrder.Ascending)
                {
                    return String.Compare(l1s, l2s, true);
                }
                else
                {
                    return 0 - String.Compare(l1s, l2s, true);
                }
            }
        }

        /// <summary>
        /// Opens the dedicated-column editor for the right-clicked row's serial and article (chosen
        /// as in CreateSNListViewItem). After OK it reloads only that row's dedicated values.
        /// </summary>
        private void mnuDedColsEdit_Click(object sender, EventArgs e)
        {
            if (m_clickedListViewItem == null) return;

            string sn = m_clickedListViewItem.Text;
            int itemID = m_articleID > 0 ?
                m_articleID :
                ((Delivery)m_clickedListViewItem.Tag).ArticleID;

            frmSerialNumbersDedCols frm = new frmSerialNumbersDedCols(itemID, sn);

            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // odswiezyc kolumny
                RefreshDedicatedColumns(m_clickedListViewItem.ListView, m_clickedListViewItem, itemID, sn);
            }
        }

        /// <summary>
        /// Re-queries each dedicated column and writes it from sub-item 6 onward. Rows with fewer
        /// sub-items than the column list are skipped at those positions.
        /// </summary>
        private void RefreshDedicatedColumns(ListView listView, ListViewItem listViewItem, int itemID, string sn)
        {
            List<DedicatedColumn> dedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);
            for (int i = 0; i < dedCols.Count; i++)
            {
                object value = db.SqlObjectQ("SELECT " + dedCols[i].Column + " FROM SerialNumbersDC WHERE IDItem = @ItemID AND Number = @SN",
                    new SqlParameter("@ItemID", itemID),
                    new SqlParameter("@SN", sn));
                if (listViewItem.SubItems.Count > (6 + i))
                {
                    listViewItem.SubItems[6 + i].Text = value != null ? value.ToString() : "";
                }
            }
        }

        private void lvAvailableSN_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewMouseDown(lvAvailableSN, e);
        }

        private void lvDocumentSN_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewMouseDown(lvDocumentSN, e);            
        }

        /// <summary>
        /// Only a right-click on a row remembers that row and opens the menu at the cursor. A click
        /// on empty space leaves the previous row and shows nothing.
        /// </summary>
        private void ListViewMouseDown(ListView listView, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            ListViewHitTestInfo hit = listView.HitTest(e.X, e.Y);
            if (hit.Item != null)
            {
                m_clickedListViewItem = hit.Item;
                ctxMenu.Show(listView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Groups rows per delivery Id into Left (available list) and Right (document list) with
        /// target Qty = Amount. It then shifts items from the front until Right holds exactly Qty.
        /// For example, Qty 2, Left [a,b,c], Right [] gives Right [a,b] and Left [c]; Qty 1, Right
        /// [x,y] moves x to Left. Too few rows throws.
        /// </summary>
        private void AutoAssignSerials()
        {

            Dictionary<int, AADelivery> data = new Dictionary<int, AADelivery>();

            foreach (ListViewItem item in lvAvailableSN.Items)
            {
                Delivery d = (Delivery)item.Tag;
                if (!data.ContainsKey(d.Id))
                {
                    data[d.Id] = new AADelivery()
                    {
                        ID = d.Id,
                        Qty = (int)d.Amount
                    };
                }
                data[d.Id].Left.Add(item);
            }

            foreach (ListViewItem item in lvDocumentSN.Items)
            {
                Delivery d = (Delivery)item.Tag;
                if (!data.ContainsKey(d.Id))
                {
                    data[d.Id] = new AADelivery()
                    {
                        ID = d.Id,
                        Qty = (int)d.Amount
                    };
                }
                data[d.Id].Right.Add(item);
            }

            foreach (int id in data.Keys)
            {
                AADelivery current = data[id];
                while (current.Qty > current.Right.Count)
                {
                    if (current.Left.Count == 0)
                        throw new Exception(T.R("Brak wystarczającej ilości numerów seryjnych do wykonania automatycznego przypisania SN."));
                    current.Right.Add(current.Left[0]);
                    current.Left.RemoveAt(0);
                }
                while (current.Qty < current.Right.Count)
                {
                    if (current.Right.Count == 0)
                        throw new Exception(T.R("Brak wystarczającej ilości numerów seryjnych do wykonania automatycznego przypisania SN."));
                    current.Left.Add(current.Right[0]);
                    current.Right.RemoveAt(0);
                }
            }

        }

        /// <summary>
        /// Per-delivery buckets used only by AutoAssignSerials.
        /// </summary>
        class AADelivery
        {
            public int ID;
            public int Qty;
            public List<ListViewItem> Left = new List<ListViewItem>();
            public List<ListViewItem> Right = new List<ListViewItem>();
        }


        /// <summary>
        /// Disposes the designer's component container, which owns the context menu, before the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN1",
            "data1",
            "dostawa1"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN2",
            "data1",
            "dostawa1"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN3",
            "data2",
            "dostawa2"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN1",
            "data1",
            "dostawa1"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN2",
            "data1",
            "dostawa1"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "SN3",
            "data2",
            "dostawa2"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSerialNumbersWZ));
            this.lvAvailableSN = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.lvDocumentSN = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOK = new System.Windows.Forms.Label();
            this.lblExclamation = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.cmbDeliveries = new System.Windows.Forms.ComboBox();
            this.btnSelectDelivery = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnAutoAssign = new System.Windows.Forms.Button();
            this.chkLooseMode = new System.Windows.Forms.CheckBox();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDedColsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvAvailableSN
            // 
            this.lvAvailableSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lvAvailableSN.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvAvailableSN.FullRowSelect = true;
            this.lvAvailableSN.HideSelection = false;
            this.lvAvailableSN.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.lvAvailableSN.Location = new System.Drawing.Point(11, 70);
            this.lvAvailableSN.Name = "lvAvailableSN";
            this.lvAvailableSN.Size = new System.Drawing.Size(423, 386);
            this.lvAvailableSN.TabIndex = 1;
            this.lvAvailableSN.UseCompatibleStateImageBehavior = false;
            this.lvAvailableSN.View = System.Windows.Forms.View.Details;
            this.lvAvailableSN.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAvailableSN_ColumnClick);
            this.lvAvailableSN.SelectedIndexChanged += new System.EventHandler(this.lvAvailableSN_SelectedIndexChanged);
            this.lvAvailableSN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvAvailableSN_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Numer seryjny";
            this.columnHeader1.Width = 81;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Data przyjęcia";
            this.columnHeader2.Width = 79;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Numer przyjęcia";
            this.columnHeader3.Width = 93;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Numery seryjne na stanie";
            // 
            // lvDocumentSN
            // 
            this.lvDocumentSN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDocumentSN.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvDocumentSN.FullRowSelect = true;
            this.lvDocumentSN.HideSelection = false;
            this.lvDocumentSN.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem7,
            listViewItem8,
            listViewItem9});
            this.lvDocumentSN.Location = new System.Drawing.Point(503, 70);
            this.lvDocumentSN.Name = "lvDocumentSN";
            this.lvDocumentSN.Size = new System.Drawing.Size(425, 386);
            this.lvDocumentSN.TabIndex = 4;
            this.lvDocumentSN.UseCompatibleStateImageBehavior = false;
            this.lvDocumentSN.View = System.Windows.Forms.View.Details;
            this.lvDocumentSN.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDocumentSN_ColumnClick);
            this.lvDocumentSN.SelectedIndexChanged += new System.EventHandler(this.lvDocumentSN_SelectedIndexChanged);
            this.lvDocumentSN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvDocumentSN_MouseDown);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Numer seryjny";
            this.columnHeader4.Width = 81;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Data przyjęcia";
            this.columnHeader5.Width = 79;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Numer przyjęcia";
            this.columnHeader6.Width = 93;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(500, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Numery seryjne na dokumencie";
            // 
            // lblOK
            // 
            this.lblOK.AutoSize = true;
            this.lblOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblOK.Location = new System.Drawing.Point(503, 459);
            this.lblOK.Name = "lblOK";
            this.lblOK.Size = new System.Drawing.Size(28, 16);
            this.lblOK.TabIndex = 12;
            this.lblOK.Text = "OK";
            this.lblOK.Visible = false;
            // 
            // lblExclamation
            // 
            this.lblExclamation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExclamation.AutoEllipsis = true;
            this.lblExclamation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblExclamation.ForeColor = System.Drawing.Color.Red;
            this.lblExclamation.Location = new System.Drawing.Point(503, 459);
            this.lblExclamation.Name = "lblExclamation";
            this.lblExclamation.Size = new System.Drawing.Size(421, 87);
            this.lblExclamation.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(772, 554);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(853, 554);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRemove.Location = new System.Drawing.Point(452, 266);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(33, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "<-";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnAdd.Location = new System.Drawing.Point(452, 212);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(33, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Numer seryjny";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Location = new System.Drawing.Point(12, 26);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(290, 20);
            this.txtSerialNumber.TabIndex = 0;
            this.txtSerialNumber.TextChanged += new System.EventHandler(this.txtSerialNumber_TextChanged);
            this.txtSerialNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSerialNumber_KeyDown);
            // 
            // cmbDeliveries
            // 
            this.cmbDeliveries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbDeliveries.FormattingEnabled = true;
            this.cmbDeliveries.Location = new System.Drawing.Point(162, 464);
            this.cmbDeliveries.Name = "cmbDeliveries";
            this.cmbDeliveries.Size = new System.Drawing.Size(173, 21);
            this.cmbDeliveries.TabIndex = 7;
            // 
            // btnSelectDelivery
            // 
            this.btnSelectDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectDelivery.Location = new System.Drawing.Point(12, 462);
            this.btnSelectDelivery.Name = "btnSelectDelivery";
            this.btnSelectDelivery.Size = new System.Drawing.Size(144, 23);
            this.btnSelectDelivery.TabIndex = 5;
            this.btnSelectDelivery.Text = "&Zaznacz numery z dostawy";
            this.btnSelectDelivery.UseVisualStyleBackColor = true;
            this.btnSelectDelivery.Click += new System.EventHandler(this.btnSelectDelivery_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(12, 491);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(144, 23);
            this.btnSelectAll.TabIndex = 6;
            this.btnSelectAll.Text = "Zaz&nacz wszystko";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnAutoAssign
            // 
            this.btnAutoAssign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAutoAssign.Location = new System.Drawing.Point(13, 520);
            this.btnAutoAssign.Name = "btnAutoAssign";
            this.btnAutoAssign.Size = new System.Drawing.Size(144, 23);
            this.btnAutoAssign.TabIndex = 20;
            this.btnAutoAssign.Text = "&Przypisz automatycznie";
            this.btnAutoAssign.UseVisualStyleBackColor = true;
            this.btnAutoAssign.Click += new System.EventHandler(this.btnAutoAssign_Click);
            // 
            // chkLooseMode
            // 
            this.chkLooseMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkLooseMode.AutoSize = true;
            this.chkLooseMode.Location = new System.Drawing.Point(13, 549);
            this.chkLooseMode.Name = "chkLooseMode";
            this.chkLooseMode.Size = new System.Drawing.Size(440, 17);
            this.chkLooseMode.TabIndex = 21;
            this.chkLooseMode.Text = "Pozwól na swobodną selekcję numerów seryjnych niezależnie od zaznaczonych dostaw";
            this.chkLooseMode.UseVisualStyleBackColor = true;
            this.chkLooseMode.Visible = false;
            this.chkLooseMode.CheckedChanged += new System.EventHandler(this.chkLooseMode_CheckedChanged);
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDedColsEdit});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(228, 26);
            // 
            // mnuDedColsEdit
            // 
            this.mnuDedColsEdit.Name = "mnuDedColsEdit";
            this.mnuDedColsEdit.Size = new System.Drawing.Size(227, 22);
            this.mnuDedColsEdit.Text = "Edytuj kolumny dedykowane";
            this.mnuDedColsEdit.Click += new System.EventHandler(this.mnuDedColsEdit_Click);
            // 
            // frmSerialNumbersWZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(940, 589);
            this.Controls.Add(this.chkLooseMode);
            this.Controls.Add(this.btnAutoAssign);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnSelectDelivery);
            this.Controls.Add(this.cmbDeliveries);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSerialNumber);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lvDocumentSN);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvAvailableSN);
            this.Controls.Add(this.lblExclamation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSerialNumbersWZ";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór numerów seryjnych";
            this.Load += new System.EventHandler(this.frmSerialNumbersWZ_Load);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
