/*
 * Shows an order analysis report in a dynamic grid, filtered by checked warehouses, a date range,
 * a product group and a unit. The constructor fills the filter controls and checks the current
 * warehouse. Load adds the printout buttons and makes the first bind through ReloadData.
 * ReloadData reads every filter, writes the checked warehouse ids into the SQL text and passes the
 * other filters as parameters. Later filter changes rebind the grid, and the report footer lists
 * the dates and the checked warehouse names.
 */
using magazyn.Commons.Events;
using magazyn.Forms.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

using magazyn.Logika.Helpers;
using magazyn.Controls.TreeDateSelectors;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Reports.Orders
{
    public class frmOrderAnalysis : SelvaRioReportForm
    {
        /// <summary>
        /// Stays false while the constructor checks the current warehouse, so
        /// lbWarehouses_ItemCheck does not reload data during setup.
        /// </summary>
        private bool m_isInitialized;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel1;
        private ucDrzewoDat treDates;
        private ToolStripContainer toolStripContainer1;
        private DynamicGridCtrl dgElements;
        private GridToolbarCtrl gridToolbar;
        private ComboBox cmbUnit;
        private ComboBox cmbGroup;
        private CheckedListBox lbWarehouses;
        private TableLayoutPanel tblLeftPanel;

        #region Konstruktory

        public frmOrderAnalysis()
        {
            InitializeComponent();
            T.Translate(this);
            db.BindComboAll(cmbGroup, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            db.BindComboAll(cmbUnit, "JednostkaMiary.Combo.sql", "IDJednostkiMiary", "Nazwa", " " + T.R("Wszystkie jednostki"));
            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);
            db.BindList(lbWarehouses, "Magazyn.SelectDetails.sql", "IDMagazynu", "Nazwa", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));

            // Checks every list entry whose value matches the current warehouse id, so the first
            // load is already filtered to that warehouse.
            for (var pos = 0; pos < lbWarehouses.Items.Count; pos++)
            {
                if ((lbWarehouses.Items[pos] as ComboItem).Value == Magazyny.AktualnyMagazyn.Id)
                {
                    lbWarehouses.SetItemChecked(pos, true);
                }
            }

            m_isInitialized = true;
        }

        #endregion

        #region Events
        /// <summary>
        /// The grid is first bound here, and ctrl_ValueChanged does nothing until then.
        /// </summary>
        private void frmOrderAnalysis_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);
            ReloadData();
        }

        private void ReloadData()
        {
            // When prices are not visible to the user, the four price and value columns are hidden
            // before each bind.
            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Cena jednostkowa");
                dgElements.HideColumn("Wartość");
                dgElements.HideColumn("Domyślna cena sprzedaży");
                dgElements.HideColumn("Domyślna wartość sprzedaży");

            }

            var warehousesIds = new List<int>();
            foreach (ComboItem lbItem in (lbWarehouses.CheckedItems))
            {
                warehousesIds.Add(lbItem.Value);
            }
            // With no warehouse checked, "-1" is written into the query in place of an id list.
            var warehouses = "-1";

            if (warehousesIds.Count > 0)
            {
                warehouses = ListHelper.ToString(warehousesIds);
            }

            var query = db.R("Raporty.OrdersAnalysis.sql");
            // The warehouse list is put into the SQL text by string replacement, while the other
            // filters below go in as SqlParameters.
            query = query.Replace("@Warehouses", warehouses);

            dgElements.Bind(query, "IDTowaru",
              new SqlParameter("@UnitID", cmbUnit.SelectedValue),
              new SqlParameter("@DateTo", treDates.DataDo),
              new SqlParameter("@DateFrom", treDates.DataOd),
              new SqlParameter("@GroupID", cmbGroup.SelectedValue == null ? 0 : (int)cmbGroup.SelectedValue)
            );
        }


        #endregion

        #region Events - Buttons

        /// <summary>
        /// Shared by both combo boxes and the date tree; it skips any change made before the first
        /// bind in Load.
        /// </summary>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (dgElements.IsBinded)
            {
                ReloadData();
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // The error is always forwarded first, and the form closes only when the event args
            // have Serverd set.
            if (e.Serverd)
                Close();
        }


        private void frmOrderAnalysis_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }
        #endregion

        #region Generate Dictionary For RaportFooter

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                { T.R("Data od"), treDates.DataOd.ToShortDateString() },
                { T.R("Data do"), treDates.DataDo.ToShortDateString() },
                { T.R("Magazyn"), CheckedWarehousesNames() }
            };
        }

        /// <summary>
        /// Returns the checked warehouse names joined with ", ", or an empty string when none is
        /// checked.
        /// </summary>
        private string CheckedWarehousesNames()
        {
            var names = new List<string>();
            foreach (var item in lbWarehouses.CheckedItems)
            {
                names.Add(lbWarehouses.GetItemText(item));
            }
            return string.Join(", ", names.ToArray());
        }


        #endregion



        private void lbWarehouses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_isInitialized)
                return;

            // ItemCheck fires before CheckedItems is updated, so the reload is queued with
            // BeginInvoke to run after the new check state is applied.
            BeginInvoke(new MethodInvoker(ReloadData));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the date tree and both combo boxes to ctrl_ValueChanged
        /// and the warehouse list to lbWarehouses_ItemCheck.
        /// </summary>
        private void InitializeComponent()
        {
            Label label1;
            Label lblGrupa;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOrderAnalysis));
            Session session = new Session();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.toolStripContainer1 = new ToolStripContainer();
            this.dgElements = new DynamicGridCtrl();
            this.gridToolbar = new GridToolbarCtrl();
            this.tblLeftPanel = new TableLayoutPanel();
            this.lbWarehouses = new CheckedListBox();
            this.treDates = new ucDrzewoDat();
            this.panel1 = new Panel();
            this.cmbUnit = new ComboBox();
            this.cmbGroup = new ComboBox();
            label1 = new Label();
            lblGrupa = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tblLeftPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(314, 12);
            label1.Name = "label1";
            label1.Size = new Size(59, 13);
            label1.TabIndex = 24;
            label1.Text = "Jednostka:";
            // 
            // lblGrupa
            // 
            lblGrupa.AutoSize = true;
            lblGrupa.Location = new Point(37, 14);
            lblGrupa.Name = "lblGrupa";
            lblGrupa.Size = new Size(82, 13);
            lblGrupa.TabIndex = 22;
            lblGrupa.Text = "Grupa towarów:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(994, 566);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.87179F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80.1282F));
            this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tblLeftPanel, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 49);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(988, 514);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new Size(786, 483);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(199, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new Size(786, 508);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = true;
            this.dgElements.BackColor = SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
            this.dgElements.BlockSaveSettings = false;
            this.dgElements.BoldColumn = null;
            this.dgElements.BorderStyle = BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = (List<string>)resources.GetObject("dgElements.ColumnsToHide");
            this.dgElements.ConnectionString = null;
            this.dgElements.DescRowNrColumn = null;
            this.dgElements.DescRowsNullColumn = null;
            this.dgElements.DescRowTextColumn = null;
            this.dgElements.DescRowTextMaxLength = 100;
            this.dgElements.Dock = DockStyle.Fill;
            this.dgElements.FiltersTable = "Filters";
            this.dgElements.GridSettingsTable = "GridSettings";
            this.dgElements.HeavyColumns = (List<string>)resources.GetObject("dgElements.HeavyColumns");
            this.dgElements.HiddenColumnsThreshold = 10;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa towaru";
            this.dgElements.Location = new Point(0, 0);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoLock = false;
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = SessionKeyModes.Strong;
            session.UserID = -1;
            this.dgElements.Session = session;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new Size(786, 483);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.SelvaRioExceptionEventHandler += new EventHandler<SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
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
            this.gridToolbar.Dock = DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Location = new Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new Size(193, 25);
            this.gridToolbar.TabIndex = 0;
            // 
            // tblLeftPanel
            // 
            this.tblLeftPanel.ColumnCount = 1;
            this.tblLeftPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblLeftPanel.Controls.Add(this.lbWarehouses, 0, 0);
            this.tblLeftPanel.Controls.Add(this.treDates, 0, 1);
            this.tblLeftPanel.Dock = DockStyle.Fill;
            this.tblLeftPanel.Location = new Point(3, 3);
            this.tblLeftPanel.Name = "tblLeftPanel";
            this.tblLeftPanel.RowCount = 2;
            this.tblLeftPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblLeftPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblLeftPanel.Size = new Size(190, 508);
            this.tblLeftPanel.TabIndex = 2;
            // 
            // lbWarehouses
            // 
            this.lbWarehouses.CheckOnClick = true;
            this.lbWarehouses.Dock = DockStyle.Fill;
            this.lbWarehouses.FormattingEnabled = true;
            this.lbWarehouses.Location = new Point(3, 3);
            this.lbWarehouses.Name = "lbWarehouses";
            this.lbWarehouses.Size = new Size(184, 248);
            this.lbWarehouses.TabIndex = 1;
            this.lbWarehouses.ItemCheck += new ItemCheckEventHandler(this.lbWarehouses_ItemCheck);
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDates.DataOd = new DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDates.Dock = DockStyle.Fill;
            this.treDates.Location = new Point(3, 257);
            this.treDates.Name = "treDates";
            this.treDates.Size = new Size(184, 248);
            this.treDates.TabIndex = 0;
            this.treDates.WybranoDaty += new EventHandler(this.ctrl_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbUnit);
            this.panel1.Controls.Add(label1);
            this.panel1.Controls.Add(this.cmbGroup);
            this.panel1.Controls.Add(lblGrupa);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(988, 40);
            this.panel1.TabIndex = 1;
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new Point(379, 9);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new Size(160, 21);
            this.cmbUnit.TabIndex = 25;
            this.cmbUnit.SelectedIndexChanged += new EventHandler(this.ctrl_ValueChanged);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new Point(125, 9);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new Size(160, 21);
            this.cmbGroup.TabIndex = 23;
            this.cmbGroup.SelectedIndexChanged += new EventHandler(this.ctrl_ValueChanged);
            // 
            // frmOrderAnalysis
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(994, 566);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmOrderAnalysis";
            this.ReportName = "Towary na zamówieniach";
            this.Text = "Stany z analizą zamówień";
            this.RefreshView += new EventHandler<RefreshViewEventArgs>(this.frmOrderAnalysis_RefreshView);
            this.Load += new EventHandler(this.frmOrderAnalysis_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tblLeftPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
