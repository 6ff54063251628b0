/*
 * Shows a filtered report of order lines in a dynamic grid, filtered by document type, order
 * status, item, account, date range and current warehouse, and prints it through the base report
 * form. The constructor fills the type and status combos and binds the item and account lookups.
 * Load then prepares the print buttons and binds the grid for the first time. After that, every
 * filter change, the grouping toggle and RefreshView rebuild the SQL parameters from the current
 * control values and rebind the grid. GenerateFieldsMap turns the same filter values into labelled
 * text for the printout header.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Events;
using magazyn.Commons.Extensions;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.HintTextBoxNS;
using magazyn.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
  /// <summary>
  /// Report form whose grid, set as the base DynamicGrid in InitializeComponent, holds one row per
  /// IDOrderLine.
  /// </summary>
  public class frmDemandReport : SelvaRioReportForm
  {
    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    // private
    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
    private ToolStripContainer toolStripContainer1;
    private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
    private DynamicGridCtrl dgElements;
    private Panel panel1;
    private magazyn.Controls.DedicatedColumns.ucDedicatedFields ucDedicatedFields;
    private ComboBox cmbStatus;
    private ComboBox cmbType;
    private Label label1;
    private Label label2;
    private HintTextBox lormenexItem;
    /// <summary>
    /// Check-on-click toggle that switches the grid between the plain and the grouped query file.
    /// </summary>
    private ToolStripButton btnGroup;
    private Label label3;
    private HintTextBox lormenexAccount;

    public frmDemandReport()
    {
      this.InitializeComponent();

      T.Translate(this);

      // Each entry stores the RRM enum value as an int, which GetSqlParams later reads back as
      // @Type.
      cmbType.Items.Add(new ComboItem(T.R("Zamówienie do dostawcy"), (int)RRM.ZamowienieDoDostawcy));
      cmbType.Items.Add(new ComboItem(T.R("Zamówienie od odbiorcy"), (int)RRM.ZamowienieOdOdbiorcy));
      cmbType.Items.Add(new ComboItem(T.R("Oferta"), (int)RRM.Oferta));

      db.BindCombo(cmbStatus, "OrderStatus.ComboStatusNull.sql", "IDOrderStatus", "Name");
      ReloadItemsAndAccounts();

      // This fires ctrl_ValueChanged, which returns early because IsBinded is still false from
      // InitializeComponent, so no query runs before Load.
      cmbType.SelectedIndex = 1;
      cmbStatus.SelectedValue = 0;

      gridToolbar.ShowHintTextBox("Nazwa", 100);
    }

    private void ReloadItemsAndAccounts()
    {
      // With no type selected, Oferta is the fallback value.
      int type = (int)RRM.Oferta;
      if (cmbType.SelectedItem != null)
        type = ((ComboItem) cmbType.SelectedItem).Value;

      // The article list is scoped to the current warehouse through @IDMagazynu, while the
      // contractor list takes no parameters.
      lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
      lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
    }

    private void frmDemandReport_Load(object sender, System.EventArgs e)
    {
      // The first ReloadData runs here, after the constructor has set the default type and status.
      PreparePrintoutButtons(gridToolbar);
      ReloadData();
    }

    private void ReloadData()
    {
      dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
      string sql = "Raporty.DemandReport.sql";
      // Both query files are bound with IDOrderLine as the key column, so the grouped query must
      // return that column too.
      if (btnGroup.Checked)
        sql = "Raporty.DemandReportGroupped.sql";
      dgElements.BindFromFile(sql, "IDOrderLine", GetSqlParams());
    }

    private SqlParameter[] GetSqlParams()
    {
      // As in ReloadItemsAndAccounts, the query gets Oferta as @Type when no combo item is
      // selected.
      int type = (int) RRM.Oferta;
      if (cmbType.SelectedItem != null)
        type = ((ComboItem) cmbType.SelectedItem).Value;

      // An empty item box keeps SelectedID at int.MinValue. The ID passes through NullableLORMENEX
      // before it reaches the query, as the account ID does.
      int item = lormenexItem.SelectedID;

      var pars = new[]
      {
        new SqlParameter("@Status", cmbStatus.SelectedValue),
        new SqlParameter("@IDItem", SqlUtils.NullableLORMENEX(item)),

        new SqlParameter("@Type", type),
        new SqlParameter("@DateFrom", treDates.DataOd),
        new SqlParameter("@DateTo", treDates.DataDo),
        new SqlParameter("@IDAccount", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
        new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
      };

      return pars;
    }

    private void ctrl_ValueChanged(object sender, System.EventArgs e)
    {
      // The guard keeps change events raised during construction from querying before Load has
      // bound the grid.
      if (!dgElements.IsBinded)
        return;

      ReloadData();
    }

    private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
    {
      OnSelvaRioException(sender, e);
      // The base handler reports the exception first, and the form closes only when the event args
      // set Serverd.
      if (e.Serverd)
        Close();
    }

    private void frmDemandReport_RefreshView(object sender, RefreshViewEventArgs e)
    {
      ReloadData();
    }

    private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
    {
    }

    protected override Dictionary<string, string> GenerateFieldsMap()
    {
      // An empty account or item box prints as the translated "all accounts" or "all items" text
      // instead of a blank; the dates print in the current culture's short format.
      return new Dictionary<string, string>
      {
        [T.R("Kontrahent")] = string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text,
        [T.R("Data od")] = treDates.DataOd.ToShortDateString(),
        [T.R("Data do")] = treDates.DataDo.ToShortDateString(),
        [T.R("Towar")] = string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text,
        [T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa,
        [T.R("Status")] = cmbStatus.Text,
        [T.R("Typ dokumentu")] = cmbType.Text
      };
    }

    private void treDates_WybranoDaty(object sender, System.EventArgs e)
    {
      // Picking dates rebinds both lookups, but the grid reloads only after its first bind.
      ReloadItemsAndAccounts();
      if (dgElements.IsBinded) ReloadData();
    }

    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    // protected
    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    protected override void Dispose(bool disposing)
    {
      // components can be null when the designer has added no components, so it is disposed only
      // when present.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    // private
    //:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDemandReport));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
      this.btnGroup = new System.Windows.Forms.ToolStripButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
      this.cmbStatus = new System.Windows.Forms.ComboBox();
      this.cmbType = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
      this.ucDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.gridToolbar.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.ucDedicatedFields, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(994, 566);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.treDates, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 80);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 483);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // treDates
      // 
      this.treDates.CenturyNodeVisible = true;
      this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
      this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
      this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treDates.Location = new System.Drawing.Point(3, 3);
      this.treDates.Name = "treDates";
      this.treDates.Size = new System.Drawing.Size(170, 477);
      this.treDates.TabIndex = 0;
      this.treDates.WybranoDaty += new System.EventHandler(this.treDates_WybranoDaty);
      // 
      // toolStripContainer1
      // 
      // 
      // toolStripContainer1.ContentPanel
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(806, 452);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(179, 3);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(806, 477);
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
      this.dgElements.Size = new System.Drawing.Size(806, 452);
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
      this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGroup});
      this.gridToolbar.Location = new System.Drawing.Point(3, 0);
      this.gridToolbar.Name = "gridToolbar";
      this.gridToolbar.ShowBtnAddRow = false;
      this.gridToolbar.ShowBtnDeleteRow = false;
      this.gridToolbar.ShowBtnDropDownPrint = false;
      this.gridToolbar.ShowBtnEditRow = false;
      this.gridToolbar.ShowBtnExportToExcel = true;
      this.gridToolbar.ShowBtnHistory = false;
      this.gridToolbar.ShowBtnOpen = true;
      this.gridToolbar.ShowBtnPrint = true;
      this.gridToolbar.Size = new System.Drawing.Size(399, 25);
      this.gridToolbar.TabIndex = 0;
      this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
      // 
      // btnGroup
      // 
      this.btnGroup.CheckOnClick = true;
      this.btnGroup.Image = global::magazyn.Properties.Resources.arrow_join;
      this.btnGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnGroup.Name = "btnGroup";
      this.btnGroup.Size = new System.Drawing.Size(141, 22);
      this.btnGroup.Text = "Grupowanie wyników";
      this.btnGroup.CheckedChanged += new System.EventHandler(this.ctrl_ValueChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.lormenexAccount);
      this.panel1.Controls.Add(this.cmbStatus);
      this.panel1.Controls.Add(this.cmbType);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.lormenexItem);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(988, 60);
      this.panel1.TabIndex = 1;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(241, 38);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(92, 13);
      this.label3.TabIndex = 11;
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
      this.lormenexAccount.Location = new System.Drawing.Point(339, 35);
      this.lormenexAccount.Mandatory = false;
      this.lormenexAccount.Name = "lormenexAccount";
      this.lormenexAccount.NameColumn = null;
      this.lormenexAccount.ReadOnly = false;
      this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
      this.lormenexAccount.SelectedID = int.MinValue;
      this.lormenexAccount.Size = new System.Drawing.Size(341, 20);
      this.lormenexAccount.SqlConnectionString = null;
      this.lormenexAccount.SqlParameters = null;
      this.lormenexAccount.SqlQuery = null;
      this.lormenexAccount.TabIndex = 10;
      this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
      // 
      // cmbStatus
      // 
      this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbStatus.FormattingEnabled = true;
      this.cmbStatus.Location = new System.Drawing.Point(67, 35);
      this.cmbStatus.Name = "cmbStatus";
      this.cmbStatus.Size = new System.Drawing.Size(165, 21);
      this.cmbStatus.TabIndex = 9;
      this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.ctrl_ValueChanged);
      // 
      // cmbType
      // 
      this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbType.FormattingEnabled = true;
      this.cmbType.Location = new System.Drawing.Point(67, 8);
      this.cmbType.Name = "cmbType";
      this.cmbType.Size = new System.Drawing.Size(165, 21);
      this.cmbType.TabIndex = 8;
      this.cmbType.SelectedIndexChanged += new System.EventHandler(this.ctrl_ValueChanged);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(13, 39);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 13);
      this.label1.TabIndex = 7;
      this.label1.Text = "Status:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(285, 12);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(48, 13);
      this.label2.TabIndex = 6;
      this.label2.Text = "Towar:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lormenexItem
      // 
      this.lormenexItem.AutoLinkItemAndAccountColumns = false;
      this.lormenexItem.BindIfNotEnabled = true;
      this.lormenexItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
      this.lormenexItem.CustomBinder = null;
      this.lormenexItem.DynamicGrid = null;
      this.lormenexItem.FiltersTable = "Filters";
      this.lormenexItem.GridSettingsTable = "GridSettings";
      this.lormenexItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
      this.lormenexItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
      this.lormenexItem.IdColumn = null;
      this.lormenexItem.Location = new System.Drawing.Point(339, 9);
      this.lormenexItem.Mandatory = false;
      this.lormenexItem.Name = "lormenexItem";
      this.lormenexItem.NameColumn = null;
      this.lormenexItem.ReadOnly = false;
      this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
      this.lormenexItem.SelectedID = int.MinValue;
      this.lormenexItem.Size = new System.Drawing.Size(341, 20);
      this.lormenexItem.SqlConnectionString = null;
      this.lormenexItem.SqlParameters = null;
      this.lormenexItem.SqlQuery = null;
      this.lormenexItem.TabIndex = 5;
      this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
      // 
      // ucDedicatedFields
      // 
      this.ucDedicatedFields.AllowMoveToTab = false;
      this.ucDedicatedFields.AllowResizeParentWindow = true;
      this.ucDedicatedFields.AutoLayoutParentForm = true;
      this.ucDedicatedFields.AutoScrollLayoutPanel = false;
      this.ucDedicatedFields.AutoSpan = false;
      this.ucDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
      this.ucDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ucDedicatedFields.DocumentType = null;
      this.ucDedicatedFields.IsDedFieldsTabbed = false;
      this.ucDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
      this.ucDedicatedFields.ItemGroup = null;
      this.ucDedicatedFields.Label = null;
      this.ucDedicatedFields.Location = new System.Drawing.Point(3, 69);
      this.ucDedicatedFields.MinLabelWidth = 0;
      this.ucDedicatedFields.Name = "ucDedicatedFields";
      this.ucDedicatedFields.RowID = -1;
      this.ucDedicatedFields.Size = new System.Drawing.Size(988, 5);
      this.ucDedicatedFields.TabIndex = 2;
      this.ucDedicatedFields.Table = null;
      this.ucDedicatedFields.UseTableLayout = false;
      // 
      // frmDemandReport
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(994, 566);
      this.Controls.Add(this.tableLayoutPanel1);
      this.DynamicGrid = this.dgElements;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmDemandReport";
      this.ReportName = "Raport zapotrzebowań";
      this.Text = "Raport zapotrzebowania na surowce";
      this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmDemandReport_RefreshView);
      this.Load += new System.EventHandler(this.frmDemandReport_Load);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.gridToolbar.ResumeLayout(false);
      this.gridToolbar.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
