/*
 * Shows a piece-work report: the grid lists stock-movement elements filtered by date range,
 * warehouse, document type, goods group, cost group, item, barcode fragment and an upholsterer and
 * a seamstress worker. The constructor fills the combos and pickers while the m_zdarzenia flag is
 * still false, so selection changes during setup run no query. Load sets the flag and runs the
 * first refresh. After that, every filter change, the refresh button, the date tree and the base
 * form's RefreshView event go through OdswiezWyniki, which rebinds the grid and rebuilds the
 * filter summary kept in Tag. Double-clicking a row opens the movement document that owns that
 * element.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls.TreeDateSelectors;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn
{
    public class frmGalberaRaportAkordu : SelvaRioReportForm
    {
        /// <summary>
        /// Event gate for OdswiezWyniki: false until Load, so combo selection events fired by
        /// binding in the constructor do not query the database.
        /// </summary>
        private bool m_zdarzenia;
        private IContainer components;
        private TableLayoutPanel pnlLayout;
        private Panel pnlFilters;
        private ComboBox cmbDocumentTypes;
        private ComboBox cmbWarehouses;
        private Button btnRefresh;
        private Label lblIndex;
        private TextBox txtIndex;
        private Panel pnlLeftFilters;
        private ComboBox cmbGrupa;
        private ucDrzewoDat treDaty;
        private GroupBox grpWyniki;
        private ComboBox cmbGrupyKosztow;
        private DynamicGridCtrl grdResults;
        private GridToolbarCtrl mnuResults;
        private Label label3;
        private HintTextBox lormenexTapicer;
        private Label label2;
        private HintTextBox lormenexItem;
        private Label label1;
        private HintTextBox lormenexKrawcowa;

        public frmGalberaRaportAkordu()
        {
            this.InitializeComponent();
            T.Translate(this);
            db.BindComboT(this.cmbDocumentTypes, "RodzajuRuchuMagazynowego.ComboRMNull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(this.cmbDocumentTypes);
            // Document types are bound, then narrowed by the module setup, and only then
            // preselected, so the default choice is made from the final item list.
            ComboHelper.SelectItemWithValue(this.cmbDocumentTypes, (int)RRM.PrzychodWewnetrzny);
            db.BindComboAll(this.cmbWarehouses, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"), new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            ComboHelper.SelectItemWithValue(this.cmbWarehouses, Magazyny.AktualnyMagazyn.Id);
            db.BindComboAll(this.cmbGrupyKosztow, "GrupyKosztow.Combo.sql", "IDGrupyKosztow", "Nazwa", " " + T.R("Wszystkie koszty"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            db.BindComboAll(this.cmbGrupa, "GrupyTowarow.ComboNazwa.sql", "NazwaGrupy", "NazwaGrupy", " " + T.R("Wszystkie grupy"));
            // The group combo uses the name as both value and display, so the "all" entry is
            // selected by its translated text; OdswiezWyniki compares against the same string.
            this.cmbGrupa.SelectedValue = " " + T.R("Wszystkie grupy");
            this.lormenexItem.BindFromFile("Towar.LORMENEXComboNazwa.sql", "IDTowaru", "Nazwa", new SqlParameter("@Lang", T.Language), new SqlParameter("@Pracownik", true), new SqlParameter("@Odbiorca", true), new SqlParameter("@Dostawca", true));
            // Both worker pickers share one SQL file and differ only in @Type.
            this.lormenexTapicer.BindFromFile("Raporty.Galbera.SelectWorkersForType.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@Lang", T.Language), new SqlParameter("@Type", "TAPICER"));
            this.lormenexKrawcowa.BindFromFile("Raporty.Galbera.SelectWorkersForType.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@Lang", T.Language), new SqlParameter("@Type", "KRAWCOWA"));
        }

        private void frmGalberaRaportAkordu_Load(object sender, EventArgs e)
        {
            // The flag must be set before the call, because OdswiezWyniki returns at once while it
            // is false.
            this.m_zdarzenia = true;
            this.OdswiezWyniki();
        }

        private void frmGalberaRaportAkordu_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
                return;
            e.Handled = true;
            this.Close();
        }

        private void SelectedIndexChanged(object sender, EventArgs e) => this.OdswiezWyniki();

        private void frmGalberaRaportAkordu_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.mnuResults == null || this.mnuResults.IsDisposed)
                return;
            this.mnuResults.Dispose();
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Resizes that happen before the first bind, such as during layout, must not trigger a
            // reload; afterwards the reload keeps the current page and selection.
            if (!this.grdResults.IsBinded)
                return;
            this.grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void grdResults_CellMouseDoubleClick(
          object sender,
          DataGridViewCellMouseEventArgs e)
        {
            Dictionary<string, object> row = this.grdResults.GetFirstSelectedRow();
            // Rows without an ID column cannot be mapped to a document and are ignored.
            if (!row.ContainsKey("ID"))
                return;
            int elementID = (int)row["ID"];
            // The element ID is resolved to its parent movement document; a negative result opens
            // nothing.
            int rrmid = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @IDElementu", new SqlParameter("@IDElementu", elementID));
            if (rrmid < 0)
                return;
            Program.g_FormaGlowna.OtworzDokument(rrmid);
        }

        private void OdswiezWyniki()
        {
            if (!this.m_zdarzenia)
                return;
            // The hint box and the summed columns are set again on every refresh, just before the
            // grid is rebound.
            this.mnuResults.ShowHintTextBox("Towar", 100);
            this.grdResults.AddSummedColumn("Ilość (pon. - pt.)", T.R("Ilość pon. - pt. razem:"));
            this.grdResults.AddSummedColumn("Ilość (sob.)", T.R("Ilość sob. razem:"));
            object krawcowaPhrase = DBNull.Value;
            // int.MinValue is the picker's "nothing selected" value set in InitializeComponent; in
            // that case the query gets DBNull. A selected ID of 42 gives the phrase "%{AID:42}".
            if (this.lormenexKrawcowa.SelectedID != int.MinValue)
            {
                string str = "%{AID:" + this.lormenexKrawcowa.SelectedID.ToString() + "}";
                krawcowaPhrase = str;
            }
            object tapicerPhrase = DBNull.Value;
            if (this.lormenexTapicer.SelectedID != int.MinValue)
            {
                string str = "%{AID:" + this.lormenexTapicer.SelectedID.ToString() + "}";
                tapicerPhrase = str;
            }
            // An empty barcode box yields the pattern "%%"; the item name goes through
            // SqlUtils.Nullable before use. The barcode box has no change handler, so typed text
            // only applies on the next refresh from another source.
            this.grdResults.BindFromFile("Raporty.Galbera.RaportAkordu.sql", "ID", new SqlParameter("@DataOd", this.treDaty.DataOd), new SqlParameter("@DataDo", this.treDaty.DataDo), new SqlParameter("@IDMagazynu", this.cmbWarehouses.SelectedValue), new SqlParameter("@IDRodzajuRuchuMagazynowego", (this.cmbDocumentTypes.SelectedItem as ComboItem).Value), new SqlParameter("@TapicerIDPhrase", tapicerPhrase), new SqlParameter("@KrawcowaIDPhrase", krawcowaPhrase), new SqlParameter("@NazwaGrupy", this.cmbGrupa.SelectedValue), new SqlParameter("@Nazwa", SqlUtils.Nullable(this.lormenexItem.Text)), new SqlParameter("@KodKreskowy", "%" + this.txtIndex.Text + "%"), new SqlParameter("@IDGrupyKosztow", this.cmbGrupyKosztow.SelectedValue));
            // Tag is rebuilt from scratch. For example, warehouse "A" and barcode "123" give "
            // Magazyn:A   Kod Kreskowy:123"; filters left at their "all" values add nothing.
            this.Tag = "";
            if (this.cmbWarehouses.SelectedValue.ToString() != "0")
                this.Tag = this.Tag?.ToString() + "   " + T.R("Magazyn:") + this.cmbWarehouses.Text;
            if ((this.cmbDocumentTypes.SelectedItem as ComboItem).Value.ToString() != "0")
                this.Tag = this.Tag?.ToString() + "   " + T.R("Typ dokumentu:") + this.cmbDocumentTypes.Text;
            if (this.cmbGrupa.SelectedValue.ToString() != " " + T.R("Wszystkie grupy"))
                this.Tag = this.Tag?.ToString() + "   " + T.R("Grupa:") + this.cmbGrupa.Text;
            if (this.lormenexItem.SelectedID != int.MinValue)
                this.Tag = this.Tag?.ToString() + "   " + T.R("Towar:") + this.lormenexItem.Text;
            if (this.txtIndex.Text != "")
                this.Tag = this.Tag?.ToString() + "   " + T.R("Kod Kreskowy:") + this.txtIndex.Text;
            // With series disabled, both the series and expiry columns are hidden; with series
            // enabled, the early return keeps both visible.
            if (!Ustawienia.Serie)
                this.grdResults.HideColumn("Numer serii");
            if (Ustawienia.Serie)
                return;
            this.grdResults.HideColumn("Data ważności");
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e) => this.OnSelvaRioException(sender, e);

        private void frmGalberaRaportAkordu_RefreshView(object sender, EventArgs e) => this.OdswiezWyniki();

        /// <summary>
        /// Supplies label/value pairs for the report header; empty picker text is replaced by the
        /// translated "all" wording. The Kontrahent entry uses only the upholsterer picker.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap() => new Dictionary<string, string>()
    {
      {
        T.R("Kod Kreskowy"),
        this.txtIndex.Text
      },
      {
        T.R("Towar"),
        string.IsNullOrEmpty(this.lormenexItem.Text) ? T.R("Wszystkie towary") : this.lormenexItem.Text
      },
      {
        T.R("Grupa"),
        this.cmbGrupa.Text
      },
      {
        T.R("Kontrahent"),
        string.IsNullOrEmpty(this.lormenexTapicer.Text) ? T.R("Wszyscy kontrahenci") : this.lormenexTapicer.Text
      },
      {
        T.R("Typ dokumentu"),
        this.cmbDocumentTypes.Text
      },
      {
        T.R("Magazyn"),
        this.cmbWarehouses.Text
      },
      {
        T.R("Data od"),
        this.treDaty.DataOd.ToShortDateString()
      },
      {
        T.R("Data do"),
        this.treDaty.DataDo.ToShortDateString()
      }
    };

        private void lormenexItem_SelectedItemChanged(object sender, EventArgs e) => this.OdswiezWyniki();

        /// <summary>
        /// Handles SelectedItemChanged for both worker pickers.
        /// </summary>
        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e) => this.OdswiezWyniki();

        private void cmbAccountShortName_SelectedIndexChanged(object sender, EventArgs e) => this.OdswiezWyniki();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a two-column table with a fixed 175-pixel left column and a 77-pixel
        /// filter row. The date tree's WybranoDaty, the refresh button and the selector combos all
        /// route to SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGalberaRaportAkordu));
            magazyn.DalnoZa.Utils.Session session = new magazyn.DalnoZa.Utils.Session();
            this.pnlLayout = new TableLayoutPanel();
            this.grpWyniki = new GroupBox();
            this.grdResults = new DynamicGridCtrl();
            this.mnuResults = new GridToolbarCtrl();
            this.treDaty = new ucDrzewoDat();
            this.pnlFilters = new Panel();
            this.label3 = new Label();
            this.lormenexTapicer = new HintTextBox();
            this.label2 = new Label();
            this.lormenexItem = new HintTextBox();
            this.btnRefresh = new Button();
            this.lblIndex = new Label();
            this.txtIndex = new TextBox();
            this.cmbWarehouses = new ComboBox();
            this.pnlLeftFilters = new Panel();
            this.cmbGrupyKosztow = new ComboBox();
            this.cmbGrupa = new ComboBox();
            this.cmbDocumentTypes = new ComboBox();
            this.label1 = new Label();
            this.lormenexKrawcowa = new HintTextBox();
            this.pnlLayout.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlFilters.SuspendLayout();
            this.pnlLeftFilters.SuspendLayout();
            this.SuspendLayout();
            // pnlLayout
            this.pnlLayout.ColumnCount = 2;
            this.pnlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175f));
            this.pnlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.pnlLayout.Controls.Add((Control)this.grpWyniki, 1, 1);
            this.pnlLayout.Controls.Add((Control)this.treDaty, 0, 1);
            this.pnlLayout.Controls.Add((Control)this.pnlFilters, 1, 0);
            this.pnlLayout.Controls.Add((Control)this.pnlLeftFilters, 0, 0);
            this.pnlLayout.Dock = DockStyle.Fill;
            this.pnlLayout.Location = new Point(0, 0);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.RowCount = 2;
            this.pnlLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 77f));
            this.pnlLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 14f));
            this.pnlLayout.Size = new Size(812, 573);
            this.pnlLayout.TabIndex = 2;
            // grpWyniki
            this.grpWyniki.Controls.Add((Control)this.grdResults);
            this.grpWyniki.Controls.Add((Control)this.mnuResults);
            this.grpWyniki.Dock = DockStyle.Fill;
            this.grpWyniki.Location = new Point(178, 80);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new Size(631, 490);
            this.grpWyniki.TabIndex = 17;
            this.grpWyniki.TabStop = false;
            this.grpWyniki.Text = "Wyniki:";
            // grdResults
            this.grdResults.BackColor = SystemColors.Window;
            this.grdResults.BlockDataReloading = false;
            this.grdResults.BorderStyle = BorderStyle.FixedSingle;
            this.grdResults.ColumnsToHide = (List<string>)resources.GetObject("grdResults.ColumnsToHide");
            this.grdResults.ConnectionString = null;
            this.grdResults.Dock = DockStyle.Fill;
            this.grdResults.FiltersTable = "Filters";
            this.grdResults.GridSettingsTable = "GridSettings";
            this.grdResults.HiddenColumnsThreshold = 10;
            this.grdResults.IsBinded = false;
            this.grdResults.IsWarehouseIndependent = false;
            this.grdResults.Location = new Point(3, 41);
            this.grdResults.MultiSelect = false;
            this.grdResults.Name = "grdResults";
            this.grdResults.PagingMode = true;
            this.grdResults.PagingModeSwithingEnabled = true;
            this.grdResults.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session.UserID = -1;
            this.grdResults.Session = session;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new Size(625, 446);
            this.grdResults.SortAscending = true;
            this.grdResults.SortedColumn = null;
            this.grdResults.SqlParameters = null;
            this.grdResults.SqlQuery = null;
            this.grdResults.TabIndex = 1;
            this.grdResults.SelvaRioExceptionEventHandler += new EventHandler<SelvaRioExceptionEventArgs>(this.grdResults_SelvaRioExceptionEventHandler);
            this.grdResults.CellMouseDoubleClick += new EventHandler<DataGridViewCellMouseEventArgs>(this.grdResults_CellMouseDoubleClick);
            this.grdResults.Resize += new EventHandler(this.grdResults_Resize);
            // mnuResults
            this.mnuResults.DynamicGrid = this.grdResults;
            this.mnuResults.EditOnDblClick = true;
            this.mnuResults.Location = new Point(3, 16);
            this.mnuResults.Name = "mnuResults";
            this.mnuResults.ShowBtnAddRow = false;
            this.mnuResults.ShowBtnDeleteRow = false;
            this.mnuResults.ShowBtnEditRow = false;
            this.mnuResults.ShowBtnExportToExcel = true;
            this.mnuResults.ShowBtnHistory = false;
            this.mnuResults.ShowBtnOpen = false;
            this.mnuResults.ShowBtnPrint = true;
            this.mnuResults.Size = new Size(625, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            // treDaty
            this.treDaty.CenturyNodeVisible = true;
            this.treDaty.DataDo = new DateTime(2018, 11, 30, 23, 59, 59, 991);
            this.treDaty.DataOd = new DateTime(2018, 11, 1, 0, 0, 0, 1);
            this.treDaty.Dock = DockStyle.Fill;
            this.treDaty.Location = new Point(3, 80);
            this.treDaty.Name = "treDaty";
            this.treDaty.Size = new Size(169, 490);
            this.treDaty.TabIndex = 16;
            this.treDaty.WybranoDaty += new EventHandler(this.SelectedIndexChanged);
            // pnlFilters
            this.pnlFilters.Controls.Add((Control)this.label1);
            this.pnlFilters.Controls.Add((Control)this.lormenexKrawcowa);
            this.pnlFilters.Controls.Add((Control)this.label3);
            this.pnlFilters.Controls.Add((Control)this.lormenexTapicer);
            this.pnlFilters.Controls.Add((Control)this.label2);
            this.pnlFilters.Controls.Add((Control)this.lormenexItem);
            this.pnlFilters.Controls.Add((Control)this.btnRefresh);
            this.pnlFilters.Controls.Add((Control)this.lblIndex);
            this.pnlFilters.Controls.Add((Control)this.txtIndex);
            this.pnlFilters.Controls.Add((Control)this.cmbWarehouses);
            this.pnlFilters.Dock = DockStyle.Fill;
            this.pnlFilters.Location = new Point(178, 3);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new Size(631, 71);
            this.pnlFilters.TabIndex = 14;
            // label3
            this.label3.Location = new Point(6, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(92, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Tapicer:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // lormenexTapicer
            this.lormenexTapicer.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexTapicer.CustomBinder = null;
            this.lormenexTapicer.DynamicGrid = null;
            this.lormenexTapicer.FiltersTable = "Filters";
            this.lormenexTapicer.GridSettingsTable = "GridSettings";
            this.lormenexTapicer.HintTextBoxMode = HintTextBoxModes.ComboBox;
            this.lormenexTapicer.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexTapicer.IdColumn = null;
            this.lormenexTapicer.Location = new Point(104, 28);
            this.lormenexTapicer.Mandatory = false;
            this.lormenexTapicer.Name = "lormenexTapicer";
            this.lormenexTapicer.NameColumn = null;
            this.lormenexTapicer.ReadOnly = false;
            this.lormenexTapicer.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexTapicer.SelectedID = int.MinValue;
            this.lormenexTapicer.Size = new Size(259, 20);
            this.lormenexTapicer.SqlConnectionString = null;
            this.lormenexTapicer.SqlParameters = null;
            this.lormenexTapicer.SqlQuery = null;
            this.lormenexTapicer.TabIndex = 21;
            this.lormenexTapicer.SelectedItemChanged += new EventHandler<EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // label2
            this.label2.Location = new Point(50, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Towar:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // lormenexItem
            this.lormenexItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexItem.CustomBinder = null;
            this.lormenexItem.DynamicGrid = null;
            this.lormenexItem.FiltersTable = "Filters";
            this.lormenexItem.GridSettingsTable = "GridSettings";
            this.lormenexItem.HintTextBoxMode = HintTextBoxModes.ComboBox;
            this.lormenexItem.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexItem.IdColumn = null;
            this.lormenexItem.Location = new Point(104, 3);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = int.MinValue;
            this.lormenexItem.Size = new Size(259, 20);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 19;
            this.lormenexItem.SelectedItemChanged += new EventHandler<EventArgs>(this.lormenexItem_SelectedItemChanged);
            // btnRefresh
            this.btnRefresh.Image = (Image)magazyn.Properties.Resources.arrow_refresh;
            this.btnRefresh.ImageAlign = ContentAlignment.BottomRight;
            this.btnRefresh.Location = new Point(604, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(24, 24);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.SelectedIndexChanged);
            // lblIndex
            this.lblIndex.AutoSize = true;
            this.lblIndex.Location = new Point(369, 30);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new Size(76, 13);
            this.lblIndex.TabIndex = 17;
            this.lblIndex.Text = "kod kreskowy:";
            // txtIndex
            this.txtIndex.Location = new Point(451, 26);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Size = new Size(147, 20);
            this.txtIndex.TabIndex = 16;
            // cmbWarehouses
            this.cmbWarehouses.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWarehouses.FormattingEnabled = true;
            this.cmbWarehouses.Location = new Point(369, 0);
            this.cmbWarehouses.Name = "cmbWarehouses";
            this.cmbWarehouses.Size = new Size(259, 21);
            this.cmbWarehouses.TabIndex = 8;
            this.cmbWarehouses.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // pnlLeftFilters
            this.pnlLeftFilters.Controls.Add((Control)this.cmbGrupyKosztow);
            this.pnlLeftFilters.Controls.Add((Control)this.cmbGrupa);
            this.pnlLeftFilters.Controls.Add((Control)this.cmbDocumentTypes);
            this.pnlLeftFilters.Dock = DockStyle.Fill;
            this.pnlLeftFilters.Location = new Point(3, 3);
            this.pnlLeftFilters.Name = "pnlLeftFilters";
            this.pnlLeftFilters.Size = new Size(169, 71);
            this.pnlLeftFilters.TabIndex = 15;
            // cmbGrupyKosztow
            this.cmbGrupyKosztow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGrupyKosztow.FormattingEnabled = true;
            this.cmbGrupyKosztow.Location = new Point(0, 49);
            this.cmbGrupyKosztow.Name = "cmbGrupyKosztow";
            this.cmbGrupyKosztow.Size = new Size(169, 21);
            this.cmbGrupyKosztow.TabIndex = 11;
            this.cmbGrupyKosztow.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // cmbGrupa
            this.cmbGrupa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new Point(0, 25);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new Size(169, 21);
            this.cmbGrupa.TabIndex = 10;
            this.cmbGrupa.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // cmbDocumentTypes
            this.cmbDocumentTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDocumentTypes.FormattingEnabled = true;
            this.cmbDocumentTypes.Location = new Point(0, 0);
            this.cmbDocumentTypes.Name = "cmbDocumentTypes";
            this.cmbDocumentTypes.Size = new Size(169, 21);
            this.cmbDocumentTypes.TabIndex = 9;
            this.cmbDocumentTypes.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
            // label1
            this.label1.Location = new Point(6, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Krawcowa:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // lormenexKrawcowa
            this.lormenexKrawcowa.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexKrawcowa.CustomBinder = null;
            this.lormenexKrawcowa.DynamicGrid = null;
            this.lormenexKrawcowa.FiltersTable = "Filters";
            this.lormenexKrawcowa.GridSettingsTable = "GridSettings";
            this.lormenexKrawcowa.HintTextBoxMode = HintTextBoxModes.ComboBox;
            this.lormenexKrawcowa.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexKrawcowa.IdColumn = null;
            this.lormenexKrawcowa.Location = new Point(104, 50);
            this.lormenexKrawcowa.Mandatory = false;
            this.lormenexKrawcowa.Name = "lormenexKrawcowa";
            this.lormenexKrawcowa.NameColumn = null;
            this.lormenexKrawcowa.ReadOnly = false;
            this.lormenexKrawcowa.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexKrawcowa.SelectedID = int.MinValue;
            this.lormenexKrawcowa.Size = new Size(259, 20);
            this.lormenexKrawcowa.SqlConnectionString = null;
            this.lormenexKrawcowa.SqlParameters = null;
            this.lormenexKrawcowa.SqlQuery = null;
            this.lormenexKrawcowa.TabIndex = 23;
            this.lormenexKrawcowa.SelectedItemChanged += new EventHandler<EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // frmGalberaRaportAkordu
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(812, 573);
            this.Controls.Add((Control)this.pnlLayout);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "frmGalberaRaportAkordu";
            this.ReportName = "Szczegółowy raport przesunięć";
            this.Text = "Raport akordu";
            this.Load += new EventHandler(this.frmGalberaRaportAkordu_Load);
            this.RefreshView += new EventHandler<RefreshViewEventArgs>(this.frmGalberaRaportAkordu_RefreshView);
            this.FormClosed += new FormClosedEventHandler(this.frmGalberaRaportAkordu_FormClosed);
            this.KeyUp += new KeyEventHandler(this.frmGalberaRaportAkordu_KeyUp);
            this.pnlLayout.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlFilters.ResumeLayout(false);
            this.pnlFilters.PerformLayout();
            this.pnlLeftFilters.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
