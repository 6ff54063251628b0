/*
 * Builds a grid report of sales or purchase documents with one net-value and one tax-amount column
 * per VAT rate, filtered by warehouse, date range, contractor, currency and document kind. The
 * constructor fills the filter controls and checks every warehouse. ReloadData then takes the
 * report SQL and swaps in the VAT-rate pivot columns, the document types and the warehouse IDs as
 * literal text. It registers the summed columns, binds the grid with parameters, adds currency
 * suffixes and loads the first page. Most filter events call ReloadData only once the grid is
 * bound, and m_selectedWarehouses is the warehouse selection shared between the checklist handler
 * and ReloadData.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Commons.Events;
using magazyn.Logika.Model.Documents;
using static magazyn.Logika.Helpers.DocHlpr;

#endregion

namespace magazyn.Forms.Reports.Invoices
{
    public class frmInvoiceSellReport : SelvaRioForm
    {
        /// <summary>
        /// Warehouse IDs that ReloadData splices into the query. The ItemCheck handler keeps it
        /// updated by hand, since the list box's checked items do not yet show the change being
        /// made.
        /// </summary>
        private List<int> m_selectedWarehouses = new List<int>();

        #region ctor / load / load data

        public frmInvoiceSellReport()
        {
            InitializeComponent();

            T.Translate(this);

            // With currencies off, the combo stays hidden and unbound, and ReloadData sends DBNull
            // as @CurrencyID.
            lblCurrency.Visible = cmbCurrency.Visible = Ustawienia.UseCurrenciesOnInvoicesAndOrders;

            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                db.BindCombo(cmbCurrency, "Currencies.SelectCurrenciesAll.sql",
                    "IDCurrency", "ShortName");
                cmbCurrency.SelectedValue = Ustawienia.DefaultCurrency.ID;
            }

            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // chlWarehouses
            {
                chlWarehouses.Items.Clear();

                using (var rdr = new dbReader("Magazyn.Combo.sql",
                    new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
                {
                    while (rdr.Read())
                    {
                        // Items.Add returns the new index. Each warehouse starts checked, which
                        // matches chkSelectAll being checked by default.
                        int i = chlWarehouses.Items.Add(new ComboItem(
                            rdr.Column("Nazwa"), rdr.ColumnInt("IDMagazynu")));

                        if (i >= 0)
                        {
                            // This raises ItemCheck, but the handler returns at once because the
                            // grid is not bound yet.
                            chlWarehouses.SetItemChecked(i, true);
                        }
                    }
                }

                // Taken after all items are checked, because the ItemCheck calls during filling
                // were ignored.
                m_selectedWarehouses = GetSelectedWarehouses();
            }

            dgElements.DAO.SqlOptionRecompile = true;
        }

        private void frmInvoiceSellReport_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            List<string> summedCols = new List<string>();

            string query = db.R("Raporty.InvoiceSellReport2.sql");

            // The VAT placeholders are replaced first. The same call fills summedCols with the
            // per-rate column captions.
            query = SqlVatRatesInjection(query, ref summedCols);

            List<int> invTypes = new List<int>();

            if (chkInvoices.Checked)
            {
                foreach (var type in DocumentTypeManager.Instance.Types)
                {
                    // An invoice type counts only if it is one of these four kinds and also a
                    // sales record. Receipt types below have no such check.
                    if (type.Type.In(RRM.Faktura, RRM.KorektaFaktury, RRM.FakturaZaliczkowa,
                            RRM.FakturaZaliczkowaKoncowa) &&
                        type.Type.IsSalesRecord())
                    {
                        invTypes.Add((int) type.Type);
                    }
                }
            }

            if (chkReceipts.Checked)
            {
                foreach (var type in DocumentTypeManager.Instance.Types)
                {
                    if (type.Type.In(RRM.Paragon, RRM.KorektaParagonu))
                    {
                        invTypes.Add((int) type.Type);
                    }
                }
            }
            
            if (invTypes.Count == 0)
            {
                // Keeps the substituted list from being empty: with both boxes unchecked,
                // @InvTypes becomes the single value 0.
                invTypes.Add(0);
            }

            // Lists of ints are written into the SQL text as literals rather than passed as
            // parameters.
            query = query.Replace("@InvTypes", ListHelper.ToString(invTypes));

            string warehouseIDs = ListHelper.ToString(m_selectedWarehouses);

            if (string.IsNullOrEmpty(warehouseIDs))
            {
                // With no warehouse checked, the literal NULL is written in place of the ID list.
                warehouseIDs = "NULL";
            }

            query = query.Replace("@MagIDs", warehouseIDs);


            dgElements.AddSummedColumn("Wartość Netto", T.R("Wartość Netto łącznie") + ": ");
            dgElements.AddSummedColumn("Łączna kwota podatku", T.R("Kwota podatku łącznie") + ": ");
            dgElements.AddSummedColumn("Wartość faktury z podatkiem", T.R("Wartość Brutto łącznie") + ": ");

            // dodajemy sumowanie do stawek
            foreach (var str in summedCols)
            {
                dgElements.AddSummedColumn(str, str + " - " + T.R("łącznie") + ": ");
            }

            // Raised from the designer value of 10, since each VAT rate adds two columns.
            dgElements.HiddenColumnsThreshold = 22;

            int currID = ComboHelper.GetSelectedValueInt(cmbCurrency);

            // filter only normal currency
            bool forceBaseCurrency = false;

            // A selected value of 0 while currencies are on sets @ForceBaseCurrency, and the
            // suffix below then uses the default currency's symbol.
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders && currID == 0)
            {
                forceBaseCurrency = true;
            }

            // Rows are keyed by IDInvoice. @IgnoreRelatedReceipts is true only when both receipt
            // boxes are checked.
            dgElements.Bind(
                query,
                "IDInvoice", true,

                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@Prec", Ustawienia.InvoicePrecision),
                new SqlParameter("@ForceBaseCurrency", forceBaseCurrency),
                new SqlParameter("@IgnoreRelatedReceipts", chkReceipts.Checked && chkIgnoreReceiptsWithInvoices.Checked),
                db.Par("@SellRecord", rbSellRecord.Checked),

                new SqlParameter("@CurrencyID", Ustawienia.UseCurrenciesOnInvoicesAndOrders ? (object) currID : DBNull.Value)
            );

            // append suffixes
            if (Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders && Ustawienia.UseCurrenciesOnInvoicesAndOrders &&
                currID != -1)
            {
                string symbol = currID == 0
                    ? CurrencyDAO.Instance.GetCurrencySymbol(Ustawienia.DefaultCurrency.ID)
                    : CurrencyDAO.Instance.GetCurrencySymbol(currID);
                foreach (var col in dgElements.DataGridSettings.Properties)
                {
                    // Columns are matched by caption. The two translated prefixes must stay
                    // identical to the ones SqlVatRatesInjection writes, or the per-rate columns
                    // lose their suffix.
                    if (col.Name == "Wartość Netto" ||
                        col.Name == "Łączna kwota podatku" ||
                        col.Name == "Wartość faktury z podatkiem" ||
                        col.Name.StartsWith(T.R("Sprzedaż w stawce")) ||
                        col.Name.StartsWith(T.R("Kwota podatku w stawce")))
                    {
                        col.AppendSuffix(symbol);
                    }
                }
            }

            dgElements.ReloadData(ReloadDataType.LoadFirstPage);
        }

        /// <summary>
        /// Reads every VAT rate used by at least one invoice line. Rates ID 3 "23%" and ID 5 "8%"
        /// give four alias lines such as ISNULL(PivotNetValue.[3], 0) AS 'Sprzedaż w stawce 23%',
        /// the pivot list "[3], [5]" and four summedCols captions.
        /// </summary>
        private string SqlVatRatesInjection(string sql, ref List<string> summedCols)
        {
            string columns = "";
            string columnsList = "";

            using (var dbr = new dbReader(
                "SELECT [IDVatRate] ,[Name] FROM [VatRates] WHERE EXISTS(SELECT * FROM InvoiceLines il WHERE il.IDVat = IDVatRate)"))
            {
                while (dbr.Read())
                {
                    columns += " ISNULL(PivotNetValue.[" + dbr.ColumnInt("IDVatRate") + "], 0) AS '" +
                               EscapeSqlLiteral(T.R("Sprzedaż w stawce") + " " +
                               dbr.Column("Name")) + "',\n";
                    columns += " ISNULL(PivotVatValue.[" + dbr.ColumnInt("IDVatRate") + "], 0) AS '" +
                               EscapeSqlLiteral(T.R("Kwota podatku w stawce") + " " +
                               dbr.Column("Name")) + "',\n";

                    // Adds a separator only between entries, so the list has no leading comma.
                    if (!Str.IsEmpty(columnsList))
                    {
                        columnsList += ", ";
                    }

                    columnsList += "[" + dbr.ColumnInt("IDVatRate") + "]";

                    summedCols.Add(T.R("Sprzedaż w stawce") + " " + dbr.Column("Name"));
                    summedCols.Add(T.R("Kwota podatku w stawce") + " " + dbr.Column("Name"));
                }
            }

            if (Str.IsEmpty(columnsList))
            {
                // With no rates used, "[0]" stands in so @LISTA_STAWEK is never replaced by empty
                // text.
                columnsList = "[0]";
            }

            return sql.Replace("@STAWKI", columns).Replace("@LISTA_STAWEK", columnsList);
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so a rate name stays inside its quoted alias. Null is passed
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        private List<int> GetSelectedWarehouses()
        {
            List<int> selectedWarehouses = new List<int>();

            foreach (ComboItem item in chlWarehouses.CheckedItems)
            {
                selectedWarehouses.Add(item.Value);
            }

            return selectedWarehouses;
        }

        /// <summary>
        /// Shared by the date tree, the document-kind boxes, the currency combo, the contractor
        /// picker and the form's ResizeEnd.
        /// </summary>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // The "ignore receipts with invoices" option is enabled only when receipts are
            // included in a sales record.
            chkIgnoreReceiptsWithInvoices.Enabled = chkReceipts.Checked && rbSellRecord.Checked;
            // Events raised while the form is being built, such as setting the currency combo's
            // value, arrive before binding and are skipped.
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void chlWarehouses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!dgElements.IsBinded)
            {
                return;
            }

            // ItemCheck fires before the item's state changes, so the pending change is applied
            // from e.NewValue by hand.
            m_selectedWarehouses = GetSelectedWarehouses();

            int id = ((ComboItem) chlWarehouses.Items[e.Index]).Value;

            if (e.NewValue == CheckState.Checked && !m_selectedWarehouses.Contains(id))
            {
                m_selectedWarehouses.Add(id);
            }

            if (e.NewValue == CheckState.Unchecked && m_selectedWarehouses.Contains(id))
            {
                m_selectedWarehouses.Remove(id);
            }

            ReloadData();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each SetItemCheckState raises ItemCheck, so once the grid is bound, N warehouses can
            // trigger up to N reloads.
            for (int i = 0; i < chlWarehouses.Items.Count; i++)
                chlWarehouses.SetItemCheckState(i, chkSelectAll.Checked ? CheckState.Checked : CheckState.Unchecked);
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // When e.Serverd is set after the base handling, the form closes.
            if (e.Serverd)
                Close();
        }

        private void frmInvoiceSellReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void rbRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are wired here, so switching between them raises CheckedChanged
            // on each, and this reload runs without the IsBinded check.
            chkReceipts.Enabled = chkIgnoreReceiptsWithInvoices.Enabled = rbSellRecord.Checked;
            ReloadData();
        }

        public override string GetPrintoutSubitle()
        {
            // The printout subtitle follows the record type: purchase record when rbPurchaseRecord
            // is checked, otherwise sales record.
            if (!rbPurchaseRecord.Checked)
            {
                return T.R("Ewidencja sprzedaży");
            }
            return T.R("Ewidencja zakupu");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel1;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private ToolStripContainer toolStripContainer1;
        private DynamicGridCtrl dgElements;
        private GridToolbarCtrl gridToolbar;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox grpWarehouses;
        private TableLayoutPanel tlpMagazyny;
        private CheckBox chkSelectAll;
        private CheckedListBox chlWarehouses;
        private Label label3;
        private HintTextBox lormenexAccount;
        private ComboBox cmbCurrency;
        private Label lblCurrency;
        private CheckBox chkReceipts;
        private CheckBox chkInvoices;
        private CheckBox chkIgnoreReceiptsWithInvoices;
        private RadioButton rbPurchaseRecord;
        private RadioButton rbSellRecord;

        /// <summary>
        /// Builds the layout. Filters sit in the top panel, and the warehouse list and date tree
        /// sit left of the grid and its toolbar, which shows only the print and Excel export
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmInvoiceSellReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.grpWarehouses = new System.Windows.Forms.GroupBox();
            this.tlpMagazyny = new System.Windows.Forms.TableLayoutPanel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chlWarehouses = new System.Windows.Forms.CheckedListBox();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbPurchaseRecord = new System.Windows.Forms.RadioButton();
            this.rbSellRecord = new System.Windows.Forms.RadioButton();
            this.chkIgnoreReceiptsWithInvoices = new System.Windows.Forms.CheckBox();
            this.chkReceipts = new System.Windows.Forms.CheckBox();
            this.chkInvoices = new System.Windows.Forms.CheckBox();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpWarehouses.SuspendLayout();
            this.tlpMagazyny.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(994, 536);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.64777F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.35223F));
            this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 59);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 474);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(779, 443);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(206, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(779, 468);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = true;
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
            this.dgElements.BlockSaveSettings = false;
            this.dgElements.BoldColumn = null;
            this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
            this.dgElements.ConnectionString = null;
            this.dgElements.DescRowNrColumn = null;
            this.dgElements.DescRowsNullColumn = null;
            this.dgElements.DescRowTextColumn = null;
            this.dgElements.DescRowTextMaxLength = 100;
            this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgElements.FiltersTable = "Filters";
            this.dgElements.GridSettingsTable = "GridSettings";
            this.dgElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.HeavyColumns")));
            this.dgElements.HiddenColumnsThreshold = 10;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
            this.dgElements.Location = new System.Drawing.Point(0, 0);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoLock = false;
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(779, 443);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // gridToolbar
            // 
            this.gridToolbar.BtnAddRowName = "&Dodaj";
            this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbar.BtnEditRowName = "&Edytuj";
            this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbar.BtnHistoryName = "&Historia";
            this.gridToolbar.BtnOpenName = "&Otwórz";
            this.gridToolbar.BtnPrintName = "D&rukuj";
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.DeleteRowDelegateMethod = null;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(192, 25);
            this.gridToolbar.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.grpWarehouses, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.treDates, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.96905F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.03095F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(197, 468);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // grpWarehouses
            // 
            this.grpWarehouses.Controls.Add(this.tlpMagazyny);
            this.grpWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWarehouses.Location = new System.Drawing.Point(3, 3);
            this.grpWarehouses.Name = "grpWarehouses";
            this.grpWarehouses.Size = new System.Drawing.Size(191, 218);
            this.grpWarehouses.TabIndex = 2;
            this.grpWarehouses.TabStop = false;
            this.grpWarehouses.Text = "Magazyny";
            // 
            // tlpMagazyny
            // 
            this.tlpMagazyny.ColumnCount = 1;
            this.tlpMagazyny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMagazyny.Controls.Add(this.chkSelectAll, 0, 0);
            this.tlpMagazyny.Controls.Add(this.chlWarehouses, 0, 1);
            this.tlpMagazyny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMagazyny.Location = new System.Drawing.Point(3, 16);
            this.tlpMagazyny.Name = "tlpMagazyny";
            this.tlpMagazyny.RowCount = 2;
            this.tlpMagazyny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMagazyny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMagazyny.Size = new System.Drawing.Size(185, 199);
            this.tlpMagazyny.TabIndex = 2;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.Location = new System.Drawing.Point(3, 3);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(175, 17);
            this.chkSelectAll.TabIndex = 1;
            this.chkSelectAll.Text = "Zaznacz lub odznacz wszystkie";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // chlWarehouses
            // 
            this.chlWarehouses.CheckOnClick = true;
            this.chlWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlWarehouses.FormattingEnabled = true;
            this.chlWarehouses.Location = new System.Drawing.Point(3, 31);
            this.chlWarehouses.Name = "chlWarehouses";
            this.chlWarehouses.Size = new System.Drawing.Size(179, 165);
            this.chlWarehouses.TabIndex = 0;
            this.chlWarehouses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlWarehouses_ItemCheck);
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2025, 5, 31, 23, 59, 59, 997);
            this.treDates.DataOd = new System.DateTime(2025, 5, 1, 0, 0, 0, 0);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 227);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(191, 238);
            this.treDates.TabIndex = 0;
            this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbPurchaseRecord);
            this.panel1.Controls.Add(this.rbSellRecord);
            this.panel1.Controls.Add(this.chkIgnoreReceiptsWithInvoices);
            this.panel1.Controls.Add(this.chkReceipts);
            this.panel1.Controls.Add(this.chkInvoices);
            this.panel1.Controls.Add(this.cmbCurrency);
            this.panel1.Controls.Add(this.lblCurrency);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lormenexAccount);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(988, 50);
            this.panel1.TabIndex = 1;
            // 
            // rbPurchaseRecord
            // 
            this.rbPurchaseRecord.AutoSize = true;
            this.rbPurchaseRecord.Location = new System.Drawing.Point(261, 6);
            this.rbPurchaseRecord.Name = "rbPurchaseRecord";
            this.rbPurchaseRecord.Size = new System.Drawing.Size(112, 17);
            this.rbPurchaseRecord.TabIndex = 20;
            this.rbPurchaseRecord.Text = "Ewidencja zakupu";
            this.rbPurchaseRecord.UseVisualStyleBackColor = true;
            this.rbPurchaseRecord.CheckedChanged += new System.EventHandler(this.rbRecord_CheckedChanged);
            // 
            // rbSellRecord
            // 
            this.rbSellRecord.AutoSize = true;
            this.rbSellRecord.Checked = true;
            this.rbSellRecord.Location = new System.Drawing.Point(107, 6);
            this.rbSellRecord.Name = "rbSellRecord";
            this.rbSellRecord.Size = new System.Drawing.Size(124, 17);
            this.rbSellRecord.TabIndex = 19;
            this.rbSellRecord.TabStop = true;
            this.rbSellRecord.Text = "Ewidencja sprzedaży";
            this.rbSellRecord.UseVisualStyleBackColor = true;
            this.rbSellRecord.CheckedChanged += new System.EventHandler(this.rbRecord_CheckedChanged);
            // 
            // chkIgnoreReceiptsWithInvoices
            // 
            this.chkIgnoreReceiptsWithInvoices.AutoSize = true;
            this.chkIgnoreReceiptsWithInvoices.Checked = true;
            this.chkIgnoreReceiptsWithInvoices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreReceiptsWithInvoices.Location = new System.Drawing.Point(580, 30);
            this.chkIgnoreReceiptsWithInvoices.Name = "chkIgnoreReceiptsWithInvoices";
            this.chkIgnoreReceiptsWithInvoices.Size = new System.Drawing.Size(251, 17);
            this.chkIgnoreReceiptsWithInvoices.TabIndex = 18;
            this.chkIgnoreReceiptsWithInvoices.Text = "Pomiń paragony dla których wystawiono fakturę";
            this.chkIgnoreReceiptsWithInvoices.UseVisualStyleBackColor = true;
            this.chkIgnoreReceiptsWithInvoices.CheckedChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // chkReceipts
            // 
            this.chkReceipts.AutoSize = true;
            this.chkReceipts.Checked = true;
            this.chkReceipts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReceipts.Location = new System.Drawing.Point(580, 7);
            this.chkReceipts.Name = "chkReceipts";
            this.chkReceipts.Size = new System.Drawing.Size(71, 17);
            this.chkReceipts.TabIndex = 17;
            this.chkReceipts.Text = "Paragony";
            this.chkReceipts.UseVisualStyleBackColor = true;
            this.chkReceipts.CheckedChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // chkInvoices
            // 
            this.chkInvoices.AutoSize = true;
            this.chkInvoices.Checked = true;
            this.chkInvoices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInvoices.Location = new System.Drawing.Point(513, 7);
            this.chkInvoices.Name = "chkInvoices";
            this.chkInvoices.Size = new System.Drawing.Size(61, 17);
            this.chkInvoices.TabIndex = 16;
            this.chkInvoices.Text = "Faktury";
            this.chkInvoices.UseVisualStyleBackColor = true;
            this.chkInvoices.CheckedChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Location = new System.Drawing.Point(832, 5);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(147, 21);
            this.cmbCurrency.TabIndex = 15;
            this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // lblCurrency
            // 
            this.lblCurrency.Location = new System.Drawing.Point(695, 8);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(131, 18);
            this.lblCurrency.TabIndex = 14;
            this.lblCurrency.Text = "Waluta:";
            this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Kontrahent:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(107, 27);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(291, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 12;
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
            // 
            // frmInvoiceSellReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 536);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInvoiceSellReport";
            this.Text = "Raport faktur w rozbiciu na stawki VAT";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmInvoiceSellReport_RefreshView);
            this.Load += new System.EventHandler(this.frmInvoiceSellReport_Load);
            this.ResizeEnd += new System.EventHandler(this.ctrl_ValueChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.grpWarehouses.ResumeLayout(false);
            this.tlpMagazyny.ResumeLayout(false);
            this.tlpMagazyny.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
