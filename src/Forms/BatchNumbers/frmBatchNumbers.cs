/*
 * Shows batch numbers for the current warehouse, filtered by product group, article, delivery
 * document, contractor and an on-stock flag. On load it binds the lookup boxes and the group
 * combo, then binds the batch-number text box with parameters built from those controls. Only
 * after that does it set m_isInitialized. From then on, any filter change rebuilds the parameters
 * and gives the same array to both the text box and the grid. Toolbar actions map the selected
 * grid row, an element ID, to its document so the form can open it, edit its dedicated columns
 * after permission and lock checks, or print labels.
 */
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.SerialNumbers;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Mail;
using magazyn.Logika.Model;
using magazyn.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace magazyn.Forms.BatchNumbers
{
    public class frmBatchNumbers : SelvaRioForm
    {
        /// <summary>
        /// Created for the delivery document type. It resolves an element ID to its document ID and
        /// type, and reads the batch number.
        /// </summary>
        private DocumentDAO m_dao;

        // If true then the form initialized and can bind data
        private bool m_isInitialized = false;

        public frmBatchNumbers()
        {
            this.m_dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            InitializeComponent();
            T.Translate(this);
        }

        /// <summary>
        /// Shared handler for the on-stock checkbox, group combo, the three lookup boxes and the
        /// refresh button, so a click on Refresh rebuilds the parameters the same way as any filter
        /// change.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            // To avoid dgBatchNumbers reloading during load
            if (!this.m_isInitialized)
            {
                return;
            }

            SqlParameter[] parameters = this.GetSqlParameters();

            this.lormenexBatchNr.SqlParameters = parameters;
            this.dgBatchNumbers.SqlParameters = parameters;

            // If dgBatchNumbers is binded manually then relaod data
            // if not then companent it self find result
            if (dgBatchNumbers.IsBinded)
            {
                dgBatchNumbers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
            else
            lormenexBatchNr.DoFindText(true);
        }

        /// <summary>
        /// The order of steps matters. The lookups and combo are bound first because
        /// GetSqlParameters reads their selections. The flag is set last, so events raised during
        /// binding, such as the combo's SelectedIndexChanged, return early instead of querying
        /// half-bound controls.
        /// </summary>
        private void frmBatchNumbers_Load(object sender, EventArgs e)
        {
            this.btnEditDedCols.Visible = DedicatedColumnsDAO.Instance.ExistForTable("BatchNumbersDC");
            this.lormenexDoc.BindFromFile("RuchMagazynowy.Dostawy.sql", "IDRuchuMagazynowego", "Dostawa", new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
            this.lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            this.lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
            db.BindComboAll(cmbGroup, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                                                                                         new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // At this point no lookup has a selection yet, and chkOnStock starts checked in the
            // designer, so the first query passes @OnStock = true.
            this.lormenexBatchNr.BindFromFile("ElementuRuchuMagazynowego.BatchNumbers.sql", "IDElementuRuchuMagazynowego", "Numer serii", this.GetSqlParameters());
            
            this.lormenexBatchNr.DoFindText(true);

            this.m_isInitialized = true;
        }

        /// <summary>
        /// Called on load and on every filter change, so the parameter names must match those used
        /// by ElementuRuchuMagazynowego.BatchNumbers.sql. Unselected lookups go through
        /// NullableLORMENEX.
        /// </summary>
        private SqlParameter[] GetSqlParameters()
        {
            return new List<SqlParameter>()
            {
                db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                db.Par("@IDGrupyTowarow", ComboHelper.GetSelectedValueInt(this.cmbGroup)),
                db.Par("@ArticleID", SqlUtils.NullableLORMENEX(this.lormenexItem.SelectedID)),
                db.Par("@DocID", SqlUtils.NullableLORMENEX(this.lormenexDoc.SelectedID)),
                db.Par("@AccountID", SqlUtils.NullableLORMENEX(this.lormenexAccount.SelectedID)),
                db.Par("@OnStock", this.chkOnStock.Checked)
            }.ToArray();
        }

        private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            // GetSelectedRowID returns -1 when no row is selected. Otherwise the ID is a document
            // element, not a document, so it is mapped to its document below.
            int batchNumberID = this.dgBatchNumbers.GetSelectedRowID();
            if (batchNumberID == -1)
            {
                return;
            }

            int docID = m_dao.GetDocumentIDForElementID(batchNumberID);
            RRM docType = m_dao.GetDocumentType(docID);

            // The element ID is passed along with the resolved document ID and type.
            Program.g_FormaGlowna.OtworzDokument(docID, docType, batchNumberID, frmMain.OpenDocumentFlags.None);
        }

        private void btnEditDedCols_Click(object sender, EventArgs e)
        {
            // On load the button is hidden when no dedicated columns exist for BatchNumbersDC, and
            // the same check is repeated here at click time.
            if (!DedicatedColumnsDAO.Instance.ExistForTable("BatchNumbersDC"))
            {
                return;
            }

            int batchNumberID = this.dgBatchNumbers.GetSelectedRowID();
            if (batchNumberID == -1)
            {
                return;
            }

            int docID = this.m_dao.GetDocumentIDForElementID(batchNumberID);
            RRM docType = this.m_dao.GetDocumentType(docID);
            // The permission name depends on the document type. The user must have that permission
            // and the document must not be locked before the dialog opens; the permission check
            // runs first.
            string operationName = OperationNames.GetEditDocumentOperationName(docType);

            if (!PermissionsDAO.Instance.IsOperationAllowed(operationName, Ustawienia.IdUzytkownika))
            {
                MsgBox.ShowWarning("Nie masz uprawnień do modyfikowania tego dokumentu.");
                return;
            }

            if (LocksDAO.Instance.IsLocked(docID, docType))
            {
                MsgBox.ShowWarning("Edycja dokumentu jest zablokowana.");
                return;
            }

            frmBatchNumbersDedCols frm = new frmBatchNumbersDedCols(batchNumberID, this.m_dao.GetBatchNumber(batchNumberID));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Refreshes only when the dialog returns OK, keeping the current page and
                // selection.
                this.dgBatchNumbers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void mnuLabelsAllItems_Click(object sender, EventArgs e)
        {
            this.PrintLabels(this.dgBatchNumbers.GetVisibleRowsIDsInt());
        }

        private void mnuLabelsSelectedItems_Click(object sender, EventArgs e)
        {
            this.PrintLabels(this.dgBatchNumbers.GetSelectedRowsIDsInt());
        }

        /// <summary>
        /// An empty ID list returns before the SQL template is read, so no dialog appears.
        /// </summary>
        private void PrintLabels(List<int> selectedIDs)
        {
            if (selectedIDs.Count == 0)
            {
                return;
            }
       
            // The int IDs are joined by ListHelper and substituted as text for @IDs in the
            // template, not passed as a SqlParameter.
            string batchIDs = ListHelper.ToString<int>(selectedIDs);
            string javaQuery = db.R("Szablony.1.TowaryZdokumentu_BatchNumbers.sql");
            javaQuery = javaQuery.Replace("@IDs", batchIDs);

            // The label dialog is modal and is disposed when the using block ends.
            using(frmWydrukEtykiet frm = new frmWydrukEtykiet(1,javaQuery))
            {
                frm.ShowDialog();
            }
        }

        #region Generated Code

        /// <summary>
        /// Holds designer components, which Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchNumbers));
            magazyn.DalnoZa.Utils.Session session2 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlParameters = new System.Windows.Forms.Panel();
            this.chkOnStock = new System.Windows.Forms.CheckBox();
            this.lormenexDoc = new magazyn.HintTextBoxNS.HintTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lormenexBatchNr = new magazyn.HintTextBoxNS.HintTextBox();
            this.dgBatchNumbers = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.label19 = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnMIRALIO = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLabelsAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelsSelectedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditDedCols = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParameters.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlParameters, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.toolStripContainer1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 450);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlParameters
            // 
            this.pnlParameters.Controls.Add(this.chkOnStock);
            this.pnlParameters.Controls.Add(this.lormenexDoc);
            this.pnlParameters.Controls.Add(this.label12);
            this.pnlParameters.Controls.Add(this.cmbGroup);
            this.pnlParameters.Controls.Add(this.label16);
            this.pnlParameters.Controls.Add(this.lormenexAccount);
            this.pnlParameters.Controls.Add(this.lormenexItem);
            this.pnlParameters.Controls.Add(this.label17);
            this.pnlParameters.Controls.Add(this.label18);
            this.pnlParameters.Controls.Add(this.btnRefresh);
            this.pnlParameters.Controls.Add(this.lormenexBatchNr);
            this.pnlParameters.Controls.Add(this.label19);
            this.pnlParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParameters.Location = new System.Drawing.Point(3, 3);
            this.pnlParameters.Name = "pnlParameters";
            this.pnlParameters.Size = new System.Drawing.Size(794, 90);
            this.pnlParameters.TabIndex = 0;
            // 
            // chkOnStock
            // 
            this.chkOnStock.AutoSize = true;
            this.chkOnStock.Checked = true;
            this.chkOnStock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnStock.Location = new System.Drawing.Point(536, 64);
            this.chkOnStock.Name = "chkOnStock";
            this.chkOnStock.Size = new System.Drawing.Size(71, 17);
            this.chkOnStock.TabIndex = 74;
            this.chkOnStock.Text = "Na stanie";
            this.chkOnStock.UseVisualStyleBackColor = true;
            this.chkOnStock.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lormenexDoc
            // 
            this.lormenexDoc.AutoLinkItemAndAccountColumns = false;
            this.lormenexDoc.BindIfNotEnabled = true;
            this.lormenexDoc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDoc.CustomBinder = null;
            this.lormenexDoc.DynamicGrid = null;
            this.lormenexDoc.FiltersTable = "Filters";
            this.lormenexDoc.GridSettingsTable = "GridSettings";
            this.lormenexDoc.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDoc.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDoc.IdColumn = null;
            this.lormenexDoc.Location = new System.Drawing.Point(536, 35);
            this.lormenexDoc.Mandatory = false;
            this.lormenexDoc.Name = "lormenexDoc";
            this.lormenexDoc.NameColumn = null;
            this.lormenexDoc.ReadOnly = false;
            this.lormenexDoc.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDoc.SelectedID = -2147483648;
            this.lormenexDoc.Size = new System.Drawing.Size(215, 20);
            this.lormenexDoc.SqlConnectionString = null;
            this.lormenexDoc.SqlParameters = null;
            this.lormenexDoc.SqlQuery = null;
            this.lormenexDoc.TabIndex = 72;
            this.lormenexDoc.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ValueChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(428, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(102, 13);
            this.label12.TabIndex = 73;
            this.label12.Text = "z dostawy";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGroup
            // 
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(536, 9);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(215, 21);
            this.cmbGroup.TabIndex = 70;
            this.cmbGroup.Text = "Wszystkie";
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(431, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(99, 13);
            this.label16.TabIndex = 71;
            this.label16.Text = "grupa towarów";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.lormenexAccount.Location = new System.Drawing.Point(123, 61);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = -2147483648;
            this.lormenexAccount.Size = new System.Drawing.Size(286, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 67;
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ValueChanged);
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
            this.lormenexItem.Location = new System.Drawing.Point(123, 35);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = -2147483648;
            this.lormenexItem.Size = new System.Drawing.Size(286, 20);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 66;
            this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ValueChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(15, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 13);
            this.label17.TabIndex = 69;
            this.label17.Text = "towar";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(15, 65);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(102, 13);
            this.label18.TabIndex = 68;
            this.label18.Text = "kontrahent";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(666, 59);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(85, 25);
            this.btnRefresh.TabIndex = 65;
            this.btnRefresh.Text = " &Odśwież";
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.ValueChanged);
            // 
            // lormenexBatchNr
            // 
            this.lormenexBatchNr.AutoLinkItemAndAccountColumns = true;
            this.lormenexBatchNr.BindIfNotEnabled = true;
            this.lormenexBatchNr.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexBatchNr.CustomBinder = null;
            this.lormenexBatchNr.DynamicGrid = this.dgBatchNumbers;
            this.lormenexBatchNr.FiltersTable = "Filters";
            this.lormenexBatchNr.GridSettingsTable = "GridSettings";
            this.lormenexBatchNr.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexBatchNr.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowAll;
            this.lormenexBatchNr.IdColumn = null;
            this.lormenexBatchNr.Location = new System.Drawing.Point(123, 9);
            this.lormenexBatchNr.Mandatory = false;
            this.lormenexBatchNr.Name = "lormenexBatchNr";
            this.lormenexBatchNr.NameColumn = null;
            this.lormenexBatchNr.ReadOnly = false;
            this.lormenexBatchNr.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexBatchNr.SelectedID = -2147483648;
            this.lormenexBatchNr.Size = new System.Drawing.Size(286, 20);
            this.lormenexBatchNr.SqlConnectionString = null;
            this.lormenexBatchNr.SqlParameters = null;
            this.lormenexBatchNr.SqlQuery = null;
            this.lormenexBatchNr.TabIndex = 63;
            // 
            // dgBatchNumbers
            // 
            this.dgBatchNumbers.AllowDescriptionRows = false;
            this.dgBatchNumbers.AllowUpDownItemsOrdering = false;
            this.dgBatchNumbers.AutoLinkItemAndAccountColumns = true;
            this.dgBatchNumbers.BackColor = System.Drawing.SystemColors.Window;
            this.dgBatchNumbers.BlockDataReloading = false;
            this.dgBatchNumbers.BlockRowManipulation = false;
            this.dgBatchNumbers.BlockSaveSettings = false;
            this.dgBatchNumbers.BoldColumn = null;
            this.dgBatchNumbers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgBatchNumbers.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgBatchNumbers.ColumnsToHide")));
            this.dgBatchNumbers.ConnectionString = null;
            this.dgBatchNumbers.DescRowNrColumn = null;
            this.dgBatchNumbers.DescRowsNullColumn = null;
            this.dgBatchNumbers.DescRowTextColumn = null;
            this.dgBatchNumbers.DescRowTextMaxLength = 100;
            this.dgBatchNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgBatchNumbers.FiltersTable = "Filters";
            this.dgBatchNumbers.GridSettingsTable = "GridSettings";
            this.dgBatchNumbers.HiddenColumnsThreshold = 10;
            this.dgBatchNumbers.IsBinded = false;
            this.dgBatchNumbers.IsWarehouseIndependent = false;
            this.dgBatchNumbers.LinkAccountIDColumn = "IDKontrahenta";
            this.dgBatchNumbers.LinkAccountNameColumn = "Kontrahent";
            this.dgBatchNumbers.LinkItemIdColumn = "IDTowaru";
            this.dgBatchNumbers.LinkItemNameColumn = "Nazwa";
            this.dgBatchNumbers.Location = new System.Drawing.Point(0, 0);
            this.dgBatchNumbers.MultiSelect = true;
            this.dgBatchNumbers.Name = "dgBatchNumbers";
            this.dgBatchNumbers.NoRowsLabel = "Brak pasujących wierszy";
            this.dgBatchNumbers.NoSelectionAtFirstLoad = false;
            this.dgBatchNumbers.PagingMode = true;
            this.dgBatchNumbers.PagingModeSwithingEnabled = true;
            this.dgBatchNumbers.ResizeAllRows = true;
            session2.Key = "__DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session2.UserID = -1;
            this.dgBatchNumbers.Session = session2;
            this.dgBatchNumbers.SettingsLoaded = false;
            this.dgBatchNumbers.ShowCloseButton = false;
            this.dgBatchNumbers.Size = new System.Drawing.Size(794, 323);
            this.dgBatchNumbers.SortAscending = true;
            this.dgBatchNumbers.SortedColumn = null;
            this.dgBatchNumbers.SqlParameters = null;
            this.dgBatchNumbers.SqlQuery = null;
            this.dgBatchNumbers.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(105, 13);
            this.label19.TabIndex = 64;
            this.label19.Text = "Fragment tekstu:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgBatchNumbers);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(794, 323);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 99);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(794, 348);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // gridToolbar
            // 
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgBatchNumbers;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMIRALIO,
            this.btnEditDedCols});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(515, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            // 
            // btnMIRALIO
            // 
            this.btnMIRALIO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLabelsAllItems,
            this.mnuLabelsSelectedItems});
            this.btnMIRALIO.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnMIRALIO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIO.Name = "btnMIRALIO";
            this.btnMIRALIO.Size = new System.Drawing.Size(77, 22);
            this.btnMIRALIO.Text = "E&tykiety";
            // 
            // mnuLabelsAllItems
            // 
            this.mnuLabelsAllItems.Name = "mnuLabelsAllItems";
            this.mnuLabelsAllItems.Size = new System.Drawing.Size(125, 22);
            this.mnuLabelsAllItems.Text = "Wszystkie";
            this.mnuLabelsAllItems.Click += new System.EventHandler(this.mnuLabelsAllItems_Click);
            // 
            // mnuLabelsSelectedItems
            // 
            this.mnuLabelsSelectedItems.Name = "mnuLabelsSelectedItems";
            this.mnuLabelsSelectedItems.Size = new System.Drawing.Size(125, 22);
            this.mnuLabelsSelectedItems.Text = "Wybrane";
            this.mnuLabelsSelectedItems.Click += new System.EventHandler(this.mnuLabelsSelectedItems_Click);
            // 
            // btnEditDedCols
            // 
            this.btnEditDedCols.Image = global::magazyn.Properties.Resources.Edit;
            this.btnEditDedCols.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditDedCols.Name = "btnEditDedCols";
            this.btnEditDedCols.Size = new System.Drawing.Size(180, 22);
            this.btnEditDedCols.Text = "Edytuj kolumny dedykowane";
            this.btnEditDedCols.Click += new System.EventHandler(this.btnEditDedCols_Click);
            // 
            // frmBatchNumbers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBatchNumbers";
            this.Text = "Numery serii";
            this.Load += new System.EventHandler(this.frmBatchNumbers_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParameters.ResumeLayout(false);
            this.pnlParameters.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParameters;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGridCtrl dgBatchNumbers;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private HintTextBox lormenexDoc;
        private System.Windows.Forms.Label label12;
        protected System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private HintTextBox lormenexAccount;
        private HintTextBox lormenexItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// In the designer this box is linked to dgBatchNumbers and set to show all rows when
        /// empty. Its DoFindText fills the grid while the grid has not been bound directly.
        /// </summary>
        private HintTextBox lormenexBatchNr;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkOnStock;
        private System.Windows.Forms.ToolStripButton btnEditDedCols;
        private System.Windows.Forms.ToolStripDropDownButton btnMIRALIO;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsAllItems;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsSelectedItems;
        #endregion
    }
}
