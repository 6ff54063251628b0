using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.DalnoZa.Utils;
using System.Windows.Forms;

namespace magazyn.Forms
{
    partial class frmSearch
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            Session session1 = new Session();
            Session session2 = new Session();
            Session session3 = new Session();
            Session session4 = new Session();
            Session session5 = new Session();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlItemsButtons = new System.Windows.Forms.Panel();
            this.btnSelectAllItems = new System.Windows.Forms.Button();
            this.btnSelectItem = new System.Windows.Forms.Button();
            this.panelArticlesControls = new System.Windows.Forms.Panel();
            this.btnClearArticles = new System.Windows.Forms.Button();
            this.chkHide = new System.Windows.Forms.CheckBox();
            this.chkProducts = new System.Windows.Forms.CheckBox();
            this.txtArticleName = new System.Windows.Forms.TextBox();
            this.btnRefreshArticles = new System.Windows.Forms.Button();
            this.chkMaxState = new System.Windows.Forms.CheckBox();
            this.chkArticleAllRepositories = new System.Windows.Forms.CheckBox();
            this.chkMinState = new System.Windows.Forms.CheckBox();
            this.chkArchive = new System.Windows.Forms.CheckBox();
            this.chkServices = new System.Windows.Forms.CheckBox();
            this.chkArticles = new System.Windows.Forms.CheckBox();
            this.cmbArticleGroup = new magazyn.Controls.TreeComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtArticleState = new System.Windows.Forms.TextBox();
            this.cmbArticleOperator = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtArticleBarcode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.dgcArticles = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.toolBarArticles = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnLabelsEditor = new System.Windows.Forms.ToolStripButton();
            this.btnCopyArticle = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocument = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnItemComponents = new System.Windows.Forms.ToolStripButton();
            this.btnJoinItems = new System.Windows.Forms.ToolStripButton();
            this.btnChange = new System.Windows.Forms.ToolStripButton();
            this.pnlDedicatedColumns = new System.Windows.Forms.FlowLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabArticles = new System.Windows.Forms.TabPage();
            this.tabDocuments = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDocuments = new System.Windows.Forms.Panel();
            this.chkDocCurrentMonth = new System.Windows.Forms.CheckBox();
            this.txtSeries = new System.Windows.Forms.TextBox();
            this.lblSeries = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbDocCompanyAccount = new System.Windows.Forms.ComboBox();
            this.chkDocCurrentYear = new System.Windows.Forms.CheckBox();
            this.btnRefreshDocuments = new System.Windows.Forms.Button();
            this.chkDocumentAllRepositories = new System.Windows.Forms.CheckBox();
            this.txtDocumentBarcode = new System.Windows.Forms.TextBox();
            this.lblKodKreskowyDokumentu = new System.Windows.Forms.Label();
            this.txtDocumentNotes = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lormenexDocumentForContractor = new HintTextBox();
            this.lormenexDocumentWithArticle = new HintTextBox();
            this.lormenexDocumentText = new HintTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTypDokumentu = new System.Windows.Forms.Label();
            this.cmbDocumentType = new System.Windows.Forms.ComboBox();
            this.lblTowarDokumentu = new System.Windows.Forms.Label();
            this.lblDocumentForContractor = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.dgcDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.toolBarDocuments = new magazyn.GridToolbar.GridToolbarCtrl();
            this.pnlDocumentButtons = new System.Windows.Forms.Panel();
            this.btnSelectDocument = new System.Windows.Forms.Button();
            this.tabContractors = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlAccountsButtons = new System.Windows.Forms.Panel();
            this.btnSelectAllAccounts = new System.Windows.Forms.Button();
            this.btnSelectAccount = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkAccountArchive = new System.Windows.Forms.CheckBox();
            this.btnRefreshContractors = new System.Windows.Forms.Button();
            this.chkEmployees = new System.Windows.Forms.CheckBox();
            this.chkSupliers = new System.Windows.Forms.CheckBox();
            this.chkRecipents = new System.Windows.Forms.CheckBox();
            this.txtContractorsNIP = new System.Windows.Forms.TextBox();
            this.lblNIP = new System.Windows.Forms.Label();
            this.lormenexContractorsText = new HintTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.dgcContractors = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.toolBarContractors = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnJoinAccounts = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocForAccount = new System.Windows.Forms.ToolStripDropDownButton();
            this.pnlAccountDC = new System.Windows.Forms.Panel();
            this.tabDeliveries = new System.Windows.Forms.TabPage();
            this.tblDeliveries = new System.Windows.Forms.TableLayoutPanel();
            this.tscDeliveries = new System.Windows.Forms.ToolStripContainer();
            this.dgcDeliveries = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtcDeliveries = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tsbDeliveriesLabels = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocumentForDeliveries = new System.Windows.Forms.ToolStripDropDownButton();
            this.pnlDeliveries = new System.Windows.Forms.Panel();
            this.chkDlvAllWarehouse = new System.Windows.Forms.CheckBox();
            this.lormenexDlvDocuments = new HintTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblDlvSeries = new System.Windows.Forms.Label();
            this.txtDlvSeries = new System.Windows.Forms.TextBox();
            this.lormenexDlvLocations = new HintTextBox();
            this.lblDlvLocation = new System.Windows.Forms.Label();
            this.cmbDeliveriesItemGroup = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lormenexDeliveriesSupplier = new HintTextBox();
            this.lormenexDeliveriesItem = new HintTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnRefreshDeliveries = new System.Windows.Forms.Button();
            this.lormenexDeliveries = new HintTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabSN = new System.Windows.Forms.TabPage();
            this.tlpSN = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSN = new System.Windows.Forms.Panel();
            this.chkSNAllWarehouse = new System.Windows.Forms.CheckBox();
            this.chkOnStock = new System.Windows.Forms.CheckBox();
            this.lormenexSNDoc = new HintTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblSNSeries = new System.Windows.Forms.Label();
            this.txtSNSeries = new System.Windows.Forms.TextBox();
            this.lormenexSNLocation = new HintTextBox();
            this.lblSNLocation = new System.Windows.Forms.Label();
            this.cmbSNGroup = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lormenexSNAccount = new HintTextBox();
            this.lormenexSNItem = new HintTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnSNRefresh = new System.Windows.Forms.Button();
            this.lormenexSN = new HintTextBox();
            this.dgcSN = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.label19 = new System.Windows.Forms.Label();
            this.tscSN = new System.Windows.Forms.ToolStripContainer();
            this.gtSN = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tsbSNLabels = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateSN = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocForSerialNumbers = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAccountChange = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlItemsButtons.SuspendLayout();
            this.panelArticlesControls.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.toolBarArticles.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabArticles.SuspendLayout();
            this.tabDocuments.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDocuments.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.pnlDocumentButtons.SuspendLayout();
            this.tabContractors.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlAccountsButtons.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.toolBarContractors.SuspendLayout();
            this.tabDeliveries.SuspendLayout();
            this.tblDeliveries.SuspendLayout();
            this.tscDeliveries.ContentPanel.SuspendLayout();
            this.tscDeliveries.TopToolStripPanel.SuspendLayout();
            this.tscDeliveries.SuspendLayout();
            this.gtcDeliveries.SuspendLayout();
            this.pnlDeliveries.SuspendLayout();
            this.tabSN.SuspendLayout();
            this.tlpSN.SuspendLayout();
            this.pnlSN.SuspendLayout();
            this.tscSN.ContentPanel.SuspendLayout();
            this.tscSN.TopToolStripPanel.SuspendLayout();
            this.tscSN.SuspendLayout();
            this.gtSN.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.pnlItemsButtons, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panelArticlesControls, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.pnlDedicatedColumns, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(793, 533);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // pnlItemsButtons
            // 
            this.pnlItemsButtons.Controls.Add(this.btnSelectAllItems);
            this.pnlItemsButtons.Controls.Add(this.btnSelectItem);
            this.pnlItemsButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemsButtons.Location = new System.Drawing.Point(0, 508);
            this.pnlItemsButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlItemsButtons.Name = "pnlItemsButtons";
            this.pnlItemsButtons.Size = new System.Drawing.Size(793, 25);
            this.pnlItemsButtons.TabIndex = 20;
            // 
            // btnSelectAllItems
            // 
            this.btnSelectAllItems.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectAllItems.Location = new System.Drawing.Point(583, 1);
            this.btnSelectAllItems.Name = "btnSelectAllItems";
            this.btnSelectAllItems.Size = new System.Drawing.Size(129, 23);
            this.btnSelectAllItems.TabIndex = 13;
            this.btnSelectAllItems.Text = "&Wybierz wszystkie";
            this.btnSelectAllItems.UseVisualStyleBackColor = true;
            this.btnSelectAllItems.Visible = false;
            this.btnSelectAllItems.Click += new System.EventHandler(this.btnSelectAllItems_Click);
            // 
            // btnSelectItem
            // 
            this.btnSelectItem.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectItem.Location = new System.Drawing.Point(718, 1);
            this.btnSelectItem.Name = "btnSelectItem";
            this.btnSelectItem.Size = new System.Drawing.Size(75, 23);
            this.btnSelectItem.TabIndex = 12;
            this.btnSelectItem.Text = "&Wybierz";
            this.btnSelectItem.UseVisualStyleBackColor = true;
            this.btnSelectItem.Click += new System.EventHandler(this.btnSelectItem_Click);
            // 
            // panelArticlesControls
            // 
            this.panelArticlesControls.Controls.Add(this.btnClearArticles);
            this.panelArticlesControls.Controls.Add(this.chkHide);
            this.panelArticlesControls.Controls.Add(this.chkProducts);
            this.panelArticlesControls.Controls.Add(this.txtArticleName);
            this.panelArticlesControls.Controls.Add(this.btnRefreshArticles);
            this.panelArticlesControls.Controls.Add(this.chkMaxState);
            this.panelArticlesControls.Controls.Add(this.chkArticleAllRepositories);
            this.panelArticlesControls.Controls.Add(this.chkMinState);
            this.panelArticlesControls.Controls.Add(this.chkArchive);
            this.panelArticlesControls.Controls.Add(this.chkServices);
            this.panelArticlesControls.Controls.Add(this.chkArticles);
            this.panelArticlesControls.Controls.Add(this.cmbArticleGroup);
            this.panelArticlesControls.Controls.Add(this.label5);
            this.panelArticlesControls.Controls.Add(this.txtArticleState);
            this.panelArticlesControls.Controls.Add(this.cmbArticleOperator);
            this.panelArticlesControls.Controls.Add(this.label2);
            this.panelArticlesControls.Controls.Add(this.label4);
            this.panelArticlesControls.Controls.Add(this.txtArticleBarcode);
            this.panelArticlesControls.Controls.Add(this.label1);
            this.panelArticlesControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelArticlesControls.Location = new System.Drawing.Point(3, 3);
            this.panelArticlesControls.Name = "panelArticlesControls";
            this.panelArticlesControls.Size = new System.Drawing.Size(787, 100);
            this.panelArticlesControls.TabIndex = 0;
            // 
            // btnClearArticles
            // 
            this.btnClearArticles.Image = global::magazyn.Properties.Resources.Delete;
            this.btnClearArticles.Location = new System.Drawing.Point(758, 69);
            this.btnClearArticles.Name = "btnClearArticles";
            this.btnClearArticles.Size = new System.Drawing.Size(25, 25);
            this.btnClearArticles.TabIndex = 19;
            this.toolTip.SetToolTip(this.btnClearArticles, "Wyczyść");
            this.btnClearArticles.UseVisualStyleBackColor = true;
            this.btnClearArticles.Click += new System.EventHandler(this.btnClearArticles_Click);
            // 
            // chkHide
            // 
            this.chkHide.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHide.Checked = true;
            this.chkHide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHide.FlatAppearance.BorderSize = 0;
            this.chkHide.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkHide.ImageKey = "(none)";
            this.chkHide.Location = new System.Drawing.Point(3, 87);
            this.chkHide.Margin = new System.Windows.Forms.Padding(1);
            this.chkHide.Name = "chkHide";
            this.chkHide.Size = new System.Drawing.Size(12, 12);
            this.chkHide.TabIndex = 18;
            this.chkHide.UseVisualStyleBackColor = true;
            this.chkHide.CheckedChanged += new System.EventHandler(this.chkHide_CheckedChanged);
            // 
            // chkProducts
            // 
            this.chkProducts.AutoSize = true;
            this.chkProducts.Location = new System.Drawing.Point(264, 62);
            this.chkProducts.Name = "chkProducts";
            this.chkProducts.Size = new System.Drawing.Size(68, 17);
            this.chkProducts.TabIndex = 9;
            this.chkProducts.Text = "Produkty";
            this.chkProducts.UseVisualStyleBackColor = true;
            this.chkProducts.CheckedChanged += new System.EventHandler(this.chkProducts_CheckedChanged);
            // 
            // txtArticleName
            // 
            this.txtArticleName.Location = new System.Drawing.Point(114, 6);
            this.txtArticleName.Name = "txtArticleName";
            this.txtArticleName.Size = new System.Drawing.Size(161, 20);
            this.txtArticleName.TabIndex = 0;
            this.txtArticleName.TextChanged += new System.EventHandler(this.txtArticleName_TextChanged);
            // 
            // btnRefreshArticles
            // 
            this.btnRefreshArticles.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefreshArticles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshArticles.Location = new System.Drawing.Point(667, 69);
            this.btnRefreshArticles.Name = "btnRefreshArticles";
            this.btnRefreshArticles.Size = new System.Drawing.Size(85, 25);
            this.btnRefreshArticles.TabIndex = 13;
            this.btnRefreshArticles.Text = "&Odśwież";
            this.btnRefreshArticles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshArticles.UseVisualStyleBackColor = true;
            this.btnRefreshArticles.Click += new System.EventHandler(this.btnRrefreshArticles_Click);
            // 
            // chkMaxState
            // 
            this.chkMaxState.AutoSize = true;
            this.chkMaxState.Location = new System.Drawing.Point(547, 52);
            this.chkMaxState.Name = "chkMaxState";
            this.chkMaxState.Size = new System.Drawing.Size(108, 17);
            this.chkMaxState.TabIndex = 12;
            this.chkMaxState.Text = "Stan maksymalny";
            this.chkMaxState.UseVisualStyleBackColor = true;
            this.chkMaxState.CheckedChanged += new System.EventHandler(this.chkMaxState_CheckedChanged);
            // 
            // chkArticleAllRepositories
            // 
            this.chkArticleAllRepositories.AutoSize = true;
            this.chkArticleAllRepositories.Location = new System.Drawing.Point(547, 6);
            this.chkArticleAllRepositories.Name = "chkArticleAllRepositories";
            this.chkArticleAllRepositories.Size = new System.Drawing.Size(192, 17);
            this.chkArticleAllRepositories.TabIndex = 10;
            this.chkArticleAllRepositories.Text = "Szukaj we wszystkich magazynach";
            this.chkArticleAllRepositories.UseVisualStyleBackColor = true;
            this.chkArticleAllRepositories.CheckedChanged += new System.EventHandler(this.chkArticleAllRepositories_CheckedChanged);
            // 
            // chkMinState
            // 
            this.chkMinState.AutoSize = true;
            this.chkMinState.Location = new System.Drawing.Point(547, 29);
            this.chkMinState.Name = "chkMinState";
            this.chkMinState.Size = new System.Drawing.Size(96, 17);
            this.chkMinState.TabIndex = 11;
            this.chkMinState.Text = "Stan minimalny";
            this.chkMinState.UseVisualStyleBackColor = true;
            this.chkMinState.CheckedChanged += new System.EventHandler(this.chkMinState_CheckedChanged);
            // 
            // chkArchive
            // 
            this.chkArchive.AutoSize = true;
            this.chkArchive.Location = new System.Drawing.Point(186, 63);
            this.chkArchive.Name = "chkArchive";
            this.chkArchive.Size = new System.Drawing.Size(72, 17);
            this.chkArchive.TabIndex = 8;
            this.chkArchive.Text = "Archiwum";
            this.chkArchive.UseVisualStyleBackColor = true;
            this.chkArchive.CheckedChanged += new System.EventHandler(this.chkArchive_CheckedChanged);
            // 
            // chkServices
            // 
            this.chkServices.AutoSize = true;
            this.chkServices.Checked = true;
            this.chkServices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServices.Location = new System.Drawing.Point(109, 63);
            this.chkServices.Name = "chkServices";
            this.chkServices.Size = new System.Drawing.Size(57, 17);
            this.chkServices.TabIndex = 7;
            this.chkServices.Text = "Usługi";
            this.chkServices.UseVisualStyleBackColor = true;
            this.chkServices.CheckedChanged += new System.EventHandler(this.chkServices_CheckedChanged);
            // 
            // chkArticles
            // 
            this.chkArticles.AutoSize = true;
            this.chkArticles.Checked = true;
            this.chkArticles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkArticles.Location = new System.Drawing.Point(28, 63);
            this.chkArticles.Name = "chkArticles";
            this.chkArticles.Size = new System.Drawing.Size(61, 17);
            this.chkArticles.TabIndex = 6;
            this.chkArticles.Text = "Towary";
            this.chkArticles.UseVisualStyleBackColor = true;
            this.chkArticles.CheckedChanged += new System.EventHandler(this.chkArticles_CheckedChanged);
            // 
            // cmbArticleGroup
            // 
            this.cmbArticleGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbArticleGroup.BindIfNotEnabled = true;
            this.cmbArticleGroup.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbArticleGroup.ComboValueType = ComboValueTypes.String;
            this.cmbArticleGroup.CustomBinder = null;
            this.cmbArticleGroup.FormattingEnabled = true;
            this.cmbArticleGroup.Location = new System.Drawing.Point(355, 35);
            this.cmbArticleGroup.Mandatory = false;
            this.cmbArticleGroup.Name = "cmbArticleGroup";
            this.cmbArticleGroup.OldValue = null;
            this.cmbArticleGroup.Permitted = true;
            this.cmbArticleGroup.Size = new System.Drawing.Size(173, 21);
            this.cmbArticleGroup.TabIndex = 5;
            this.cmbArticleGroup.Text = "Wszystkie grupy";
            this.cmbArticleGroup.SelectedValueChanged += new System.EventHandler(this.cmbArticleGroup_SelectedValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(281, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "oraz grupa";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtArticleState
            // 
            this.txtArticleState.Location = new System.Drawing.Point(164, 36);
            this.txtArticleState.Name = "txtArticleState";
            this.txtArticleState.Size = new System.Drawing.Size(111, 20);
            this.txtArticleState.TabIndex = 3;
            this.txtArticleState.Text = "0";
            this.txtArticleState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtArticleState.TextChanged += new System.EventHandler(this.txtArticleState_TextChanged);
            // 
            // cmbArticleOperator
            // 
            this.cmbArticleOperator.FormattingEnabled = true;
            this.cmbArticleOperator.Items.AddRange(new object[] {
            ">=",
            "<=",
            "=",
            ">",
            "<"});
            this.cmbArticleOperator.Location = new System.Drawing.Point(114, 35);
            this.cmbArticleOperator.Name = "cmbArticleOperator";
            this.cmbArticleOperator.Size = new System.Drawing.Size(44, 21);
            this.cmbArticleOperator.TabIndex = 2;
            this.cmbArticleOperator.Text = ">=";
            this.cmbArticleOperator.SelectedValueChanged += new System.EventHandler(this.cmbOperator_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "oraz stan magazynu";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(281, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "oraz kod kreskowy";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtArticleBarcode
            // 
            this.txtArticleBarcode.Location = new System.Drawing.Point(394, 6);
            this.txtArticleBarcode.Name = "txtArticleBarcode";
            this.txtArticleBarcode.Size = new System.Drawing.Size(134, 20);
            this.txtArticleBarcode.TabIndex = 1;
            this.txtArticleBarcode.TextChanged += new System.EventHandler(this.txtArticleBarcode_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Nazwa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.dgcArticles, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.toolBarArticles, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 116);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(787, 389);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // dgcArticles
            // 
            this.dgcArticles.AllowDescriptionRows = false;
            this.dgcArticles.AllowUpDownItemsOrdering = false;
            this.dgcArticles.AutoLinkItemAndAccountColumns = true;
            this.dgcArticles.BackColor = System.Drawing.SystemColors.Window;
            this.dgcArticles.BlockDataReloading = false;
            this.dgcArticles.BlockRowManipulation = false;
            this.dgcArticles.BlockSaveSettings = false;
            this.dgcArticles.BoldColumn = null;
            this.dgcArticles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcArticles.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcArticles.ColumnsToHide")));
            this.dgcArticles.ConnectionString = null;
            this.dgcArticles.DescRowNrColumn = null;
            this.dgcArticles.DescRowsNullColumn = null;
            this.dgcArticles.DescRowTextColumn = null;
            this.dgcArticles.DescRowTextMaxLength = 100;
            this.dgcArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcArticles.FiltersTable = "Filters";
            this.dgcArticles.GridSettingsTable = "GridSettings";
            this.dgcArticles.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcArticles.HeavyColumns")));
            this.dgcArticles.HiddenColumnsThreshold = 10;
            this.dgcArticles.IsBinded = false;
            this.dgcArticles.IsWarehouseIndependent = false;
            this.dgcArticles.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcArticles.LinkAccountNameColumn = "Kontrahent";
            this.dgcArticles.LinkItemIdColumn = "IDTowaru";
            this.dgcArticles.LinkItemNameColumn = "Nazwa";
            this.dgcArticles.Location = new System.Drawing.Point(3, 28);
            this.dgcArticles.MultiSelect = false;
            this.dgcArticles.Name = "dgcArticles";
            this.dgcArticles.NoLock = false;
            this.dgcArticles.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcArticles.NoSelectionAtFirstLoad = false;
            this.dgcArticles.PagingMode = true;
            this.dgcArticles.PagingModeSwithingEnabled = true;
            this.dgcArticles.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcArticles.Session = session1;
            this.dgcArticles.SettingsLoaded = false;
            this.dgcArticles.ShowCloseButton = false;
            this.dgcArticles.Size = new System.Drawing.Size(781, 358);
            this.dgcArticles.SortAscending = true;
            this.dgcArticles.SortedColumn = null;
            this.dgcArticles.SqlParameters = null;
            this.dgcArticles.SqlQuery = null;
            this.dgcArticles.TabIndex = 11;
            this.dgcArticles.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcArticles_CellMouseDoubleClick);
            this.dgcArticles.DataLoaded += new System.EventHandler(this.DgcArticles_DataLoaded);
            this.dgcArticles.SelvaRioExceptionEventHandler += new System.EventHandler<Commons.Events.SelvaRioExceptionEventArgs>(this.dgcArticles_SelvaRioExceptionEventHandler);
            // 
            // toolBarArticles
            // 
            this.toolBarArticles.BtnAddRowName = "&Dodaj";
            this.toolBarArticles.BtnDeleteRowRowName = "&Usuń";
            this.toolBarArticles.BtnEditRowName = "&Edytuj";
            this.toolBarArticles.BtnExportToExcelName = "Eksport do E&xcela";
            this.toolBarArticles.BtnHistoryName = "&Historia";
            this.toolBarArticles.BtnOpenName = "&Otwórz";
            this.toolBarArticles.BtnPrintName = "D&rukuj";
            this.toolBarArticles.ClipboardSupport = false;
            this.toolBarArticles.DeleteRowDelegateMethod = null;
            this.toolBarArticles.DynamicGrid = this.dgcArticles;
            this.toolBarArticles.EditOnDblClick = true;
            this.toolBarArticles.IsPermissionsDesignMode = false;
            this.toolBarArticles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnLabelsEditor,
            this.btnCopyArticle,
            this.btnCreateDocument,
            this.btnItemComponents,
            this.btnJoinItems,
            this.btnChange});
            this.toolBarArticles.Location = new System.Drawing.Point(0, 0);
            this.toolBarArticles.Name = "toolBarArticles";
            this.toolBarArticles.ShowBtnAddRow = true;
            this.toolBarArticles.ShowBtnDeleteRow = true;
            this.toolBarArticles.ShowBtnDropDownPrint = false;
            this.toolBarArticles.ShowBtnEditRow = true;
            this.toolBarArticles.ShowBtnExportToExcel = true;
            this.toolBarArticles.ShowBtnHistory = true;
            this.toolBarArticles.ShowBtnOpen = false;
            this.toolBarArticles.ShowBtnPrint = true;
            this.toolBarArticles.Size = new System.Drawing.Size(787, 25);
            this.toolBarArticles.TabIndex = 2;
            this.toolBarArticles.Text = "gridToolbarCtrl1";
            this.toolBarArticles.BtnHistoryClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarArticles_BtnHistoryClicked);
            this.toolBarArticles.BtnDeleteRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarArticles_BtnDeleteRowClicked);
            this.toolBarArticles.BtnEditRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarArticles_BtnEditRowClicked);
            this.toolBarArticles.BtnAddRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarArticles_BtnAddRowClicked);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnLabelsEditor
            // 
            this.btnLabelsEditor.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnLabelsEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLabelsEditor.Name = "btnLabelsEditor";
            this.btnLabelsEditor.Size = new System.Drawing.Size(68, 22);
            this.btnLabelsEditor.Text = "E&tykiety";
            this.btnLabelsEditor.Click += new System.EventHandler(this.toolBarArticles_BtnLabelsEditorClick);
            // 
            // btnCopyArticle
            // 
            this.btnCopyArticle.Image = global::magazyn.Properties.Resources.Copy;
            this.btnCopyArticle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyArticle.Name = "btnCopyArticle";
            this.btnCopyArticle.Size = new System.Drawing.Size(61, 22);
            this.btnCopyArticle.Text = "Kopiuj";
            this.btnCopyArticle.Click += new System.EventHandler(this.btnCopyArticle_Click);
            // 
            // btnCreateDocument
            // 
            this.btnCreateDocument.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocument.Name = "btnCreateDocument";
            this.btnCreateDocument.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocument.Text = "Utwórz dokument";
            // 
            // btnItemComponents
            // 
            this.btnItemComponents.Image = global::magazyn.Properties.Resources.MenuKM_en;
            this.btnItemComponents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemComponents.Name = "btnItemComponents";
            this.btnItemComponents.Size = new System.Drawing.Size(117, 20);
            this.btnItemComponents.Text = "Składowe towaru";
            this.btnItemComponents.Click += new System.EventHandler(this.btnItemComponents_Click);
            // 
            // btnJoinItems
            // 
            this.btnJoinItems.Image = global::magazyn.Properties.Resources.arrow_join;
            this.btnJoinItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnJoinItems.Name = "btnJoinItems";
            this.btnJoinItems.Size = new System.Drawing.Size(61, 20);
            this.btnJoinItems.Text = "Połącz";
            this.btnJoinItems.Click += new System.EventHandler(this.btnJoinItems_Click);
            // 
            // btnChange
            // 
            this.btnChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(67, 20);
            this.btnChange.Text = "&Zmiana";
            this.btnChange.Click += new System.EventHandler(this.toolBarArticles_BtnChangeClicked);
            // 
            // pnlDedicatedColumns
            // 
            this.pnlDedicatedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDedicatedColumns.Location = new System.Drawing.Point(3, 109);
            this.pnlDedicatedColumns.Name = "pnlDedicatedColumns";
            this.pnlDedicatedColumns.Size = new System.Drawing.Size(787, 1);
            this.pnlDedicatedColumns.TabIndex = 21;
            this.pnlDedicatedColumns.SizeChanged += new System.EventHandler(this.pnlDedicatedColumns_SizeChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabArticles);
            this.tabControl.Controls.Add(this.tabDocuments);
            this.tabControl.Controls.Add(this.tabContractors);
            this.tabControl.Controls.Add(this.tabDeliveries);
            this.tabControl.Controls.Add(this.tabSN);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(807, 565);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabArticles
            // 
            this.tabArticles.Controls.Add(this.tableLayoutPanel);
            this.tabArticles.Location = new System.Drawing.Point(4, 22);
            this.tabArticles.Name = "tabArticles";
            this.tabArticles.Padding = new System.Windows.Forms.Padding(3);
            this.tabArticles.Size = new System.Drawing.Size(799, 539);
            this.tabArticles.TabIndex = 0;
            this.tabArticles.Text = "Towary";
            this.tabArticles.UseVisualStyleBackColor = true;
            // 
            // tabDocuments
            // 
            this.tabDocuments.Controls.Add(this.tableLayoutPanel1);
            this.tabDocuments.Location = new System.Drawing.Point(4, 22);
            this.tabDocuments.Name = "tabDocuments";
            this.tabDocuments.Padding = new System.Windows.Forms.Padding(3);
            this.tabDocuments.Size = new System.Drawing.Size(799, 539);
            this.tabDocuments.TabIndex = 1;
            this.tabDocuments.Text = "Dokumenty";
            this.tabDocuments.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlDocuments, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlDocumentButtons, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(793, 533);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlDocuments
            // 
            this.pnlDocuments.Controls.Add(this.chkDocCurrentMonth);
            this.pnlDocuments.Controls.Add(this.txtSeries);
            this.pnlDocuments.Controls.Add(this.lblSeries);
            this.pnlDocuments.Controls.Add(this.label13);
            this.pnlDocuments.Controls.Add(this.cmbDocCompanyAccount);
            this.pnlDocuments.Controls.Add(this.chkDocCurrentYear);
            this.pnlDocuments.Controls.Add(this.btnRefreshDocuments);
            this.pnlDocuments.Controls.Add(this.chkDocumentAllRepositories);
            this.pnlDocuments.Controls.Add(this.txtDocumentBarcode);
            this.pnlDocuments.Controls.Add(this.lblKodKreskowyDokumentu);
            this.pnlDocuments.Controls.Add(this.txtDocumentNotes);
            this.pnlDocuments.Controls.Add(this.label9);
            this.pnlDocuments.Controls.Add(this.lormenexDocumentForContractor);
            this.pnlDocuments.Controls.Add(this.lormenexDocumentWithArticle);
            this.pnlDocuments.Controls.Add(this.lormenexDocumentText);
            this.pnlDocuments.Controls.Add(this.label3);
            this.pnlDocuments.Controls.Add(this.lblTypDokumentu);
            this.pnlDocuments.Controls.Add(this.cmbDocumentType);
            this.pnlDocuments.Controls.Add(this.lblTowarDokumentu);
            this.pnlDocuments.Controls.Add(this.lblDocumentForContractor);
            this.pnlDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocuments.Location = new System.Drawing.Point(3, 3);
            this.pnlDocuments.Name = "pnlDocuments";
            this.pnlDocuments.Size = new System.Drawing.Size(787, 120);
            this.pnlDocuments.TabIndex = 0;
            // 
            // chkDocCurrentMonth
            // 
            this.chkDocCurrentMonth.AutoSize = true;
            this.chkDocCurrentMonth.Location = new System.Drawing.Point(9, 103);
            this.chkDocCurrentMonth.Name = "chkDocCurrentMonth";
            this.chkDocCurrentMonth.Size = new System.Drawing.Size(129, 17);
            this.chkDocCurrentMonth.TabIndex = 37;
            this.chkDocCurrentMonth.Text = "Tylko bieżący miesiąc";
            this.chkDocCurrentMonth.UseVisualStyleBackColor = true;
            this.chkDocCurrentMonth.CheckedChanged += new System.EventHandler(this.chkDocCurrentMonth_CheckedChanged);
            // 
            // txtSeries
            // 
            this.txtSeries.Location = new System.Drawing.Point(543, 114);
            this.txtSeries.Name = "txtSeries";
            this.txtSeries.Size = new System.Drawing.Size(157, 20);
            this.txtSeries.TabIndex = 35;
            this.txtSeries.Visible = false;
            this.txtSeries.TextChanged += new System.EventHandler(this.txtSeries_TextChanged);
            // 
            // lblSeries
            // 
            this.lblSeries.Location = new System.Drawing.Point(406, 117);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new System.Drawing.Size(131, 13);
            this.lblSeries.TabIndex = 36;
            this.lblSeries.Text = "nr serii:";
            this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSeries.Visible = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(416, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(118, 13);
            this.label13.TabIndex = 34;
            this.label13.Text = "Nazwa konta";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDocCompanyAccount
            // 
            this.cmbDocCompanyAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocCompanyAccount.FormattingEnabled = true;
            this.cmbDocCompanyAccount.Location = new System.Drawing.Point(543, 87);
            this.cmbDocCompanyAccount.Name = "cmbDocCompanyAccount";
            this.cmbDocCompanyAccount.Size = new System.Drawing.Size(157, 21);
            this.cmbDocCompanyAccount.TabIndex = 33;
            this.cmbDocCompanyAccount.SelectedIndexChanged += new System.EventHandler(this.cmdDocCompanyAccount_SelectedIndexChanged);
            // 
            // chkDocCurrentYear
            // 
            this.chkDocCurrentYear.AutoSize = true;
            this.chkDocCurrentYear.Location = new System.Drawing.Point(9, 83);
            this.chkDocCurrentYear.Name = "chkDocCurrentYear";
            this.chkDocCurrentYear.Size = new System.Drawing.Size(109, 17);
            this.chkDocCurrentYear.TabIndex = 32;
            this.chkDocCurrentYear.Text = "Tylko bieżący rok";
            this.chkDocCurrentYear.UseVisualStyleBackColor = true;
            this.chkDocCurrentYear.CheckedChanged += new System.EventHandler(this.chkDocCurrentYEar_CheckedChanged);
            // 
            // btnRefreshDocuments
            // 
            this.btnRefreshDocuments.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefreshDocuments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshDocuments.Location = new System.Drawing.Point(710, 87);
            this.btnRefreshDocuments.Name = "btnRefreshDocuments";
            this.btnRefreshDocuments.Size = new System.Drawing.Size(74, 25);
            this.btnRefreshDocuments.TabIndex = 31;
            this.btnRefreshDocuments.Text = "&Odśwież";
            this.btnRefreshDocuments.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshDocuments.UseVisualStyleBackColor = true;
            this.btnRefreshDocuments.Click += new System.EventHandler(this.btnRefreshDocuments_Click);
            // 
            // chkDocumentAllRepositories
            // 
            this.chkDocumentAllRepositories.AutoSize = true;
            this.chkDocumentAllRepositories.Location = new System.Drawing.Point(208, 83);
            this.chkDocumentAllRepositories.Name = "chkDocumentAllRepositories";
            this.chkDocumentAllRepositories.Size = new System.Drawing.Size(192, 17);
            this.chkDocumentAllRepositories.TabIndex = 6;
            this.chkDocumentAllRepositories.Text = "Szukaj we wszystkich magazynach";
            this.chkDocumentAllRepositories.UseVisualStyleBackColor = true;
            this.chkDocumentAllRepositories.CheckedChanged += new System.EventHandler(this.chkDocumentAllRepositories_CheckedChanged);
            // 
            // txtDocumentBarcode
            // 
            this.txtDocumentBarcode.Location = new System.Drawing.Point(543, 34);
            this.txtDocumentBarcode.Name = "txtDocumentBarcode";
            this.txtDocumentBarcode.Size = new System.Drawing.Size(157, 20);
            this.txtDocumentBarcode.TabIndex = 4;
            this.txtDocumentBarcode.TextChanged += new System.EventHandler(this.txtDocumentBarcode_TextChanged);
            // 
            // lblKodKreskowyDokumentu
            // 
            this.lblKodKreskowyDokumentu.Location = new System.Drawing.Point(416, 37);
            this.lblKodKreskowyDokumentu.Name = "lblKodKreskowyDokumentu";
            this.lblKodKreskowyDokumentu.Size = new System.Drawing.Size(121, 13);
            this.lblKodKreskowyDokumentu.TabIndex = 30;
            this.lblKodKreskowyDokumentu.Text = "Z kodem kreskowym";
            this.lblKodKreskowyDokumentu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocumentNotes
            // 
            this.txtDocumentNotes.Location = new System.Drawing.Point(543, 61);
            this.txtDocumentNotes.Name = "txtDocumentNotes";
            this.txtDocumentNotes.Size = new System.Drawing.Size(157, 20);
            this.txtDocumentNotes.TabIndex = 5;
            this.txtDocumentNotes.TextChanged += new System.EventHandler(this.txtDocumentNotes_TextChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(406, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(131, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Zawierający w uwagach";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexDocumentForContractor
            // 
            this.lormenexDocumentForContractor.AutoLinkItemAndAccountColumns = false;
            this.lormenexDocumentForContractor.BindIfNotEnabled = true;
            this.lormenexDocumentForContractor.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDocumentForContractor.CustomBinder = null;
            this.lormenexDocumentForContractor.DynamicGrid = null;
            this.lormenexDocumentForContractor.FiltersTable = "Filters";
            this.lormenexDocumentForContractor.GridSettingsTable = "GridSettings";
            this.lormenexDocumentForContractor.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexDocumentForContractor.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDocumentForContractor.IdColumn = null;
            this.lormenexDocumentForContractor.Location = new System.Drawing.Point(114, 57);
            this.lormenexDocumentForContractor.Mandatory = false;
            this.lormenexDocumentForContractor.Name = "lormenexDocumentForContractor";
            this.lormenexDocumentForContractor.NameColumn = null;
            this.lormenexDocumentForContractor.ReadOnly = false;
            this.lormenexDocumentForContractor.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexDocumentForContractor.SelectedID = int.MinValue;
            this.lormenexDocumentForContractor.Size = new System.Drawing.Size(286, 20);
            this.lormenexDocumentForContractor.SqlConnectionString = null;
            this.lormenexDocumentForContractor.SqlParameters = null;
            this.lormenexDocumentForContractor.SqlQuery = null;
            this.lormenexDocumentForContractor.TabIndex = 2;
            this.lormenexDocumentForContractor.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexDocumentForContractor_SelectedItemChanged);
            this.lormenexDocumentForContractor.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.lormenexDocumentForContractor_TextBoxCleared);
            // 
            // lormenexDocumentWithArticle
            // 
            this.lormenexDocumentWithArticle.AutoLinkItemAndAccountColumns = false;
            this.lormenexDocumentWithArticle.BindIfNotEnabled = true;
            this.lormenexDocumentWithArticle.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDocumentWithArticle.CustomBinder = null;
            this.lormenexDocumentWithArticle.DynamicGrid = null;
            this.lormenexDocumentWithArticle.FiltersTable = "Filters";
            this.lormenexDocumentWithArticle.GridSettingsTable = "GridSettings";
            this.lormenexDocumentWithArticle.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexDocumentWithArticle.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDocumentWithArticle.IdColumn = null;
            this.lormenexDocumentWithArticle.Location = new System.Drawing.Point(114, 31);
            this.lormenexDocumentWithArticle.Mandatory = false;
            this.lormenexDocumentWithArticle.Name = "lormenexDocumentWithArticle";
            this.lormenexDocumentWithArticle.NameColumn = null;
            this.lormenexDocumentWithArticle.ReadOnly = false;
            this.lormenexDocumentWithArticle.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexDocumentWithArticle.SelectedID = int.MinValue;
            this.lormenexDocumentWithArticle.Size = new System.Drawing.Size(286, 20);
            this.lormenexDocumentWithArticle.SqlConnectionString = null;
            this.lormenexDocumentWithArticle.SqlParameters = null;
            this.lormenexDocumentWithArticle.SqlQuery = null;
            this.lormenexDocumentWithArticle.TabIndex = 1;
            this.lormenexDocumentWithArticle.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexDocumentWithArticle_SelectedItemChanged);
            this.lormenexDocumentWithArticle.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.lormenexDocumentWithArticle_TextBoxCleared);
            // 
            // lormenexDocumentText
            // 
            this.lormenexDocumentText.AutoLinkItemAndAccountColumns = true;
            this.lormenexDocumentText.BindIfNotEnabled = true;
            this.lormenexDocumentText.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDocumentText.CustomBinder = null;
            this.lormenexDocumentText.DynamicGrid = null;
            this.lormenexDocumentText.FiltersTable = "Filters";
            this.lormenexDocumentText.GridSettingsTable = "GridSettings";
            this.lormenexDocumentText.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexDocumentText.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDocumentText.IdColumn = null;
            this.lormenexDocumentText.Location = new System.Drawing.Point(114, 6);
            this.lormenexDocumentText.Mandatory = false;
            this.lormenexDocumentText.Name = "lormenexDocumentText";
            this.lormenexDocumentText.NameColumn = null;
            this.lormenexDocumentText.ReadOnly = false;
            this.lormenexDocumentText.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexDocumentText.SelectedID = int.MinValue;
            this.lormenexDocumentText.Size = new System.Drawing.Size(286, 20);
            this.lormenexDocumentText.SqlConnectionString = null;
            this.lormenexDocumentText.SqlParameters = null;
            this.lormenexDocumentText.SqlQuery = null;
            this.lormenexDocumentText.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Fragment tekstu";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTypDokumentu
            // 
            this.lblTypDokumentu.Location = new System.Drawing.Point(416, 10);
            this.lblTypDokumentu.Name = "lblTypDokumentu";
            this.lblTypDokumentu.Size = new System.Drawing.Size(118, 13);
            this.lblTypDokumentu.TabIndex = 21;
            this.lblTypDokumentu.Text = "Typ dokumentu";
            this.lblTypDokumentu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDocumentType
            // 
            this.cmbDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumentType.FormattingEnabled = true;
            this.cmbDocumentType.Location = new System.Drawing.Point(543, 7);
            this.cmbDocumentType.Name = "cmbDocumentType";
            this.cmbDocumentType.Size = new System.Drawing.Size(157, 21);
            this.cmbDocumentType.TabIndex = 3;
            this.cmbDocumentType.SelectedValueChanged += new System.EventHandler(this.cmbDocumentType_SelectedValueChanged);
            // 
            // lblTowarDokumentu
            // 
            this.lblTowarDokumentu.Location = new System.Drawing.Point(6, 34);
            this.lblTowarDokumentu.Name = "lblTowarDokumentu";
            this.lblTowarDokumentu.Size = new System.Drawing.Size(102, 13);
            this.lblTowarDokumentu.TabIndex = 13;
            this.lblTowarDokumentu.Text = "Zawierający towar";
            this.lblTowarDokumentu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocumentForContractor
            // 
            this.lblDocumentForContractor.Location = new System.Drawing.Point(6, 61);
            this.lblDocumentForContractor.Name = "lblDocumentForContractor";
            this.lblDocumentForContractor.Size = new System.Drawing.Size(102, 13);
            this.lblDocumentForContractor.TabIndex = 12;
            this.lblDocumentForContractor.Text = "Dla kontrahenta";
            this.lblDocumentForContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.dgcDocuments, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.toolBarDocuments, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 129);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(787, 370);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // dgcDocuments
            // 
            this.dgcDocuments.AllowDescriptionRows = false;
            this.dgcDocuments.AllowUpDownItemsOrdering = false;
            this.dgcDocuments.AutoLinkItemAndAccountColumns = true;
            this.dgcDocuments.BackColor = System.Drawing.SystemColors.Window;
            this.dgcDocuments.BlockDataReloading = false;
            this.dgcDocuments.BlockRowManipulation = false;
            this.dgcDocuments.BlockSaveSettings = false;
            this.dgcDocuments.BoldColumn = null;
            this.dgcDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcDocuments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcDocuments.ColumnsToHide")));
            this.dgcDocuments.ConnectionString = null;
            this.dgcDocuments.DescRowNrColumn = null;
            this.dgcDocuments.DescRowsNullColumn = null;
            this.dgcDocuments.DescRowTextColumn = null;
            this.dgcDocuments.DescRowTextMaxLength = 100;
            this.dgcDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcDocuments.FiltersTable = "Filters";
            this.dgcDocuments.GridSettingsTable = "GridSettings";
            this.dgcDocuments.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcDocuments.HeavyColumns")));
            this.dgcDocuments.HiddenColumnsThreshold = 10;
            this.dgcDocuments.IsBinded = false;
            this.dgcDocuments.IsWarehouseIndependent = false;
            this.dgcDocuments.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcDocuments.LinkAccountNameColumn = "Kontrahent";
            this.dgcDocuments.LinkItemIdColumn = "IDTowaru";
            this.dgcDocuments.LinkItemNameColumn = "Nazwa";
            this.dgcDocuments.Location = new System.Drawing.Point(3, 28);
            this.dgcDocuments.MultiSelect = false;
            this.dgcDocuments.Name = "dgcDocuments";
            this.dgcDocuments.NoLock = false;
            this.dgcDocuments.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcDocuments.NoSelectionAtFirstLoad = false;
            this.dgcDocuments.PagingMode = true;
            this.dgcDocuments.PagingModeSwithingEnabled = true;
            this.dgcDocuments.ResizeAllRows = true;
            session2.Key = "_DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session2.UserID = -1;
            this.dgcDocuments.Session = session2;
            this.dgcDocuments.SettingsLoaded = false;
            this.dgcDocuments.ShowCloseButton = false;
            this.dgcDocuments.Size = new System.Drawing.Size(781, 339);
            this.dgcDocuments.SortAscending = true;
            this.dgcDocuments.SortedColumn = null;
            this.dgcDocuments.SqlParameters = null;
            this.dgcDocuments.SqlQuery = null;
            this.dgcDocuments.TabIndex = 7;
            this.dgcDocuments.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcDocuments_CellMouseDoubleClick);
            this.dgcDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<Commons.Events.SelvaRioExceptionEventArgs>(this.dgcDocuments_SelvaRioExceptionEventHandler);
            // 
            // toolBarDocuments
            // 
            this.toolBarDocuments.BtnAddRowName = "&Dodaj";
            this.toolBarDocuments.BtnDeleteRowRowName = "&Usuń";
            this.toolBarDocuments.BtnEditRowName = "&Edytuj";
            this.toolBarDocuments.BtnExportToExcelName = "Eksport do E&xcela";
            this.toolBarDocuments.BtnHistoryName = "&Historia";
            this.toolBarDocuments.BtnOpenName = "&Otwórz";
            this.toolBarDocuments.BtnPrintName = "D&rukuj";
            this.toolBarDocuments.ClipboardSupport = false;
            this.toolBarDocuments.DeleteRowDelegateMethod = null;
            this.toolBarDocuments.DynamicGrid = this.dgcDocuments;
            this.toolBarDocuments.EditOnDblClick = true;
            this.toolBarDocuments.IsPermissionsDesignMode = false;
            this.toolBarDocuments.Location = new System.Drawing.Point(0, 0);
            this.toolBarDocuments.Name = "toolBarDocuments";
            this.toolBarDocuments.ShowBtnAddRow = false;
            this.toolBarDocuments.ShowBtnDeleteRow = true;
            this.toolBarDocuments.ShowBtnDropDownPrint = false;
            this.toolBarDocuments.ShowBtnEditRow = true;
            this.toolBarDocuments.ShowBtnExportToExcel = true;
            this.toolBarDocuments.ShowBtnHistory = false;
            this.toolBarDocuments.ShowBtnOpen = false;
            this.toolBarDocuments.ShowBtnPrint = true;
            this.toolBarDocuments.ShowItemToolTips = false;
            this.toolBarDocuments.Size = new System.Drawing.Size(787, 25);
            this.toolBarDocuments.TabIndex = 1;
            this.toolBarDocuments.Text = "gridToolbarCtrl1";
            this.toolBarDocuments.BtnDeleteRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarDocuments_BtnDeleteRowClicked);
            this.toolBarDocuments.BtnEditRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarDocuments_BtnEditRowClicked);
            // 
            // pnlDocumentButtons
            // 
            this.pnlDocumentButtons.Controls.Add(this.btnSelectDocument);
            this.pnlDocumentButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocumentButtons.Location = new System.Drawing.Point(3, 505);
            this.pnlDocumentButtons.Name = "pnlDocumentButtons";
            this.pnlDocumentButtons.Size = new System.Drawing.Size(787, 25);
            this.pnlDocumentButtons.TabIndex = 2;
            // 
            // btnSelectDocument
            // 
            this.btnSelectDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDocument.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectDocument.Location = new System.Drawing.Point(710, 2);
            this.btnSelectDocument.Name = "btnSelectDocument";
            this.btnSelectDocument.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDocument.TabIndex = 13;
            this.btnSelectDocument.Text = "&Wybierz";
            this.btnSelectDocument.UseVisualStyleBackColor = true;
            this.btnSelectDocument.Click += new System.EventHandler(this.btnSelectDocument_Click);
            // 
            // tabContractors
            // 
            this.tabContractors.Controls.Add(this.tableLayoutPanel3);
            this.tabContractors.Location = new System.Drawing.Point(4, 22);
            this.tabContractors.Name = "tabContractors";
            this.tabContractors.Padding = new System.Windows.Forms.Padding(3);
            this.tabContractors.Size = new System.Drawing.Size(799, 539);
            this.tabContractors.TabIndex = 2;
            this.tabContractors.Text = "Kontrahenci";
            this.tabContractors.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pnlAccountsButtons, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.pnlAccountDC, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(793, 533);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // pnlAccountsButtons
            // 
            this.pnlAccountsButtons.Controls.Add(this.btnSelectAllAccounts);
            this.pnlAccountsButtons.Controls.Add(this.btnSelectAccount);
            this.pnlAccountsButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccountsButtons.Location = new System.Drawing.Point(0, 508);
            this.pnlAccountsButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAccountsButtons.Name = "pnlAccountsButtons";
            this.pnlAccountsButtons.Size = new System.Drawing.Size(793, 25);
            this.pnlAccountsButtons.TabIndex = 21;
            // 
            // btnSelectAllAccounts
            // 
            this.btnSelectAllAccounts.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectAllAccounts.Location = new System.Drawing.Point(583, 1);
            this.btnSelectAllAccounts.Name = "btnSelectAllAccounts";
            this.btnSelectAllAccounts.Size = new System.Drawing.Size(129, 23);
            this.btnSelectAllAccounts.TabIndex = 13;
            this.btnSelectAllAccounts.Text = "&Wybierz wszystkie";
            this.btnSelectAllAccounts.UseVisualStyleBackColor = true;
            this.btnSelectAllAccounts.Visible = false;
            this.btnSelectAllAccounts.Click += new System.EventHandler(this.btnSelectAllAccounts_Click);
            // 
            // btnSelectAccount
            // 
            this.btnSelectAccount.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectAccount.Location = new System.Drawing.Point(718, 1);
            this.btnSelectAccount.Name = "btnSelectAccount";
            this.btnSelectAccount.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAccount.TabIndex = 12;
            this.btnSelectAccount.Text = "&Wybierz";
            this.btnSelectAccount.UseVisualStyleBackColor = true;
            this.btnSelectAccount.Click += new System.EventHandler(this.btnSelectAccount_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkAccountArchive);
            this.panel3.Controls.Add(this.btnRefreshContractors);
            this.panel3.Controls.Add(this.chkEmployees);
            this.panel3.Controls.Add(this.chkSupliers);
            this.panel3.Controls.Add(this.chkRecipents);
            this.panel3.Controls.Add(this.txtContractorsNIP);
            this.panel3.Controls.Add(this.lblNIP);
            this.panel3.Controls.Add(this.lormenexContractorsText);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(787, 70);
            this.panel3.TabIndex = 0;
            // 
            // chkAccountArchive
            // 
            this.chkAccountArchive.Location = new System.Drawing.Point(473, 44);
            this.chkAccountArchive.Name = "chkAccountArchive";
            this.chkAccountArchive.Size = new System.Drawing.Size(91, 20);
            this.chkAccountArchive.TabIndex = 33;
            this.chkAccountArchive.Text = "Archiwum";
            this.chkAccountArchive.CheckedChanged += new System.EventHandler(this.chkAccountArchive_CheckedChanged);
            // 
            // btnRefreshContractors
            // 
            this.btnRefreshContractors.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefreshContractors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshContractors.Location = new System.Drawing.Point(690, 34);
            this.btnRefreshContractors.Name = "btnRefreshContractors";
            this.btnRefreshContractors.Size = new System.Drawing.Size(85, 25);
            this.btnRefreshContractors.TabIndex = 32;
            this.btnRefreshContractors.Text = " &Odśwież";
            this.btnRefreshContractors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshContractors.UseVisualStyleBackColor = true;
            this.btnRefreshContractors.Click += new System.EventHandler(this.btnRefreshContractors_Click);
            // 
            // chkEmployees
            // 
            this.chkEmployees.Checked = true;
            this.chkEmployees.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEmployees.Location = new System.Drawing.Point(192, 44);
            this.chkEmployees.Name = "chkEmployees";
            this.chkEmployees.Size = new System.Drawing.Size(91, 20);
            this.chkEmployees.TabIndex = 4;
            this.chkEmployees.Text = "Pracownicy";
            this.chkEmployees.CheckedChanged += new System.EventHandler(this.chkEmployees_CheckedChanged);
            // 
            // chkSupliers
            // 
            this.chkSupliers.Checked = true;
            this.chkSupliers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSupliers.Location = new System.Drawing.Point(27, 44);
            this.chkSupliers.Name = "chkSupliers";
            this.chkSupliers.Size = new System.Drawing.Size(77, 20);
            this.chkSupliers.TabIndex = 2;
            this.chkSupliers.Text = "Dostawcy";
            this.chkSupliers.CheckedChanged += new System.EventHandler(this.chkSupliers_CheckedChanged);
            // 
            // chkRecipents
            // 
            this.chkRecipents.Checked = true;
            this.chkRecipents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRecipents.Location = new System.Drawing.Point(110, 44);
            this.chkRecipents.Name = "chkRecipents";
            this.chkRecipents.Size = new System.Drawing.Size(76, 20);
            this.chkRecipents.TabIndex = 3;
            this.chkRecipents.Text = "Odbiorcy";
            this.chkRecipents.CheckedChanged += new System.EventHandler(this.chkRecipents_CheckedChanged);
            // 
            // txtContractorsNIP
            // 
            this.txtContractorsNIP.Location = new System.Drawing.Point(473, 6);
            this.txtContractorsNIP.Name = "txtContractorsNIP";
            this.txtContractorsNIP.Size = new System.Drawing.Size(161, 20);
            this.txtContractorsNIP.TabIndex = 1;
            this.txtContractorsNIP.TextChanged += new System.EventHandler(this.txtContractorsNIP_TextChanged);
            // 
            // lblNIP
            // 
            this.lblNIP.Location = new System.Drawing.Point(406, 9);
            this.lblNIP.Name = "lblNIP";
            this.lblNIP.Size = new System.Drawing.Size(61, 13);
            this.lblNIP.TabIndex = 14;
            this.lblNIP.Text = "NIP";
            this.lblNIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexContractorsText
            // 
            this.lormenexContractorsText.AutoLinkItemAndAccountColumns = true;
            this.lormenexContractorsText.BindIfNotEnabled = true;
            this.lormenexContractorsText.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexContractorsText.CustomBinder = null;
            this.lormenexContractorsText.DynamicGrid = null;
            this.lormenexContractorsText.FiltersTable = "Filters";
            this.lormenexContractorsText.GridSettingsTable = "GridSettings";
            this.lormenexContractorsText.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexContractorsText.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexContractorsText.IdColumn = null;
            this.lormenexContractorsText.Location = new System.Drawing.Point(114, 6);
            this.lormenexContractorsText.Mandatory = false;
            this.lormenexContractorsText.Name = "lormenexContractorsText";
            this.lormenexContractorsText.NameColumn = null;
            this.lormenexContractorsText.ReadOnly = false;
            this.lormenexContractorsText.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexContractorsText.SelectedID = int.MinValue;
            this.lormenexContractorsText.Size = new System.Drawing.Size(286, 20);
            this.lormenexContractorsText.SqlConnectionString = null;
            this.lormenexContractorsText.SqlParameters = null;
            this.lormenexContractorsText.SqlQuery = null;
            this.lormenexContractorsText.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(105, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Fragment tekstu";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.dgcContractors, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.toolBarContractors, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 86);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(787, 419);
            this.tableLayoutPanel6.TabIndex = 2;
            // 
            // dgcContractors
            // 
            this.dgcContractors.AllowDescriptionRows = false;
            this.dgcContractors.AllowUpDownItemsOrdering = false;
            this.dgcContractors.AutoLinkItemAndAccountColumns = true;
            this.dgcContractors.BackColor = System.Drawing.SystemColors.Window;
            this.dgcContractors.BlockDataReloading = false;
            this.dgcContractors.BlockRowManipulation = false;
            this.dgcContractors.BlockSaveSettings = false;
            this.dgcContractors.BoldColumn = null;
            this.dgcContractors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcContractors.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcContractors.ColumnsToHide")));
            this.dgcContractors.ConnectionString = null;
            this.dgcContractors.DescRowNrColumn = null;
            this.dgcContractors.DescRowsNullColumn = null;
            this.dgcContractors.DescRowTextColumn = null;
            this.dgcContractors.DescRowTextMaxLength = 100;
            this.dgcContractors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcContractors.FiltersTable = "Filters";
            this.dgcContractors.GridSettingsTable = "GridSettings";
            this.dgcContractors.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcContractors.HeavyColumns")));
            this.dgcContractors.HiddenColumnsThreshold = 10;
            this.dgcContractors.IsBinded = false;
            this.dgcContractors.IsWarehouseIndependent = false;
            this.dgcContractors.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcContractors.LinkAccountNameColumn = "Nazwa";
            this.dgcContractors.LinkItemIdColumn = "IDTowaru";
            this.dgcContractors.LinkItemNameColumn = "Nazwa";
            this.dgcContractors.Location = new System.Drawing.Point(3, 28);
            this.dgcContractors.MultiSelect = false;
            this.dgcContractors.Name = "dgcContractors";
            this.dgcContractors.NoLock = false;
            this.dgcContractors.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcContractors.NoSelectionAtFirstLoad = false;
            this.dgcContractors.PagingMode = true;
            this.dgcContractors.PagingModeSwithingEnabled = true;
            this.dgcContractors.ResizeAllRows = true;
            session3.Key = "_DynamicGridCtrl";
            session3.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session3.UserID = -1;
            this.dgcContractors.Session = session3;
            this.dgcContractors.SettingsLoaded = false;
            this.dgcContractors.ShowCloseButton = false;
            this.dgcContractors.Size = new System.Drawing.Size(781, 388);
            this.dgcContractors.SortAscending = true;
            this.dgcContractors.SortedColumn = null;
            this.dgcContractors.SqlParameters = null;
            this.dgcContractors.SqlQuery = null;
            this.dgcContractors.TabIndex = 5;
            this.dgcContractors.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcContractors_CellMouseDoubleClick);
            // 
            // toolBarContractors
            // 
            this.toolBarContractors.BtnAddRowName = "&Dodaj";
            this.toolBarContractors.BtnDeleteRowRowName = "&Usuń";
            this.toolBarContractors.BtnEditRowName = "&Edytuj";
            this.toolBarContractors.BtnExportToExcelName = "Eksport do E&xcela";
            this.toolBarContractors.BtnHistoryName = "&Historia";
            this.toolBarContractors.BtnOpenName = "&Otwórz";
            this.toolBarContractors.BtnPrintName = "D&rukuj";
            this.toolBarContractors.ClipboardSupport = false;
            this.toolBarContractors.DeleteRowDelegateMethod = null;
            this.toolBarContractors.DynamicGrid = this.dgcContractors;
            this.toolBarContractors.EditOnDblClick = true;
            this.toolBarContractors.IsPermissionsDesignMode = false;
            this.toolBarContractors.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnJoinAccounts,
            this.btnAccountChange,
            this.btnCreateDocForAccount});
            this.toolBarContractors.Location = new System.Drawing.Point(0, 0);
            this.toolBarContractors.Name = "toolBarContractors";
            this.toolBarContractors.ShowBtnAddRow = true;
            this.toolBarContractors.ShowBtnDeleteRow = true;
            this.toolBarContractors.ShowBtnDropDownPrint = false;
            this.toolBarContractors.ShowBtnEditRow = true;
            this.toolBarContractors.ShowBtnExportToExcel = true;
            this.toolBarContractors.ShowBtnHistory = true;
            this.toolBarContractors.ShowBtnOpen = false;
            this.toolBarContractors.ShowBtnPrint = true;
            this.toolBarContractors.Size = new System.Drawing.Size(787, 25);
            this.toolBarContractors.TabIndex = 2;
            this.toolBarContractors.Text = "gridToolbarCtrl1";
            this.toolBarContractors.BtnHistoryClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarContractors_BtnHistoryClicked);
            this.toolBarContractors.BtnDeleteRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarContractors_BtnDeleteRowClicked);
            this.toolBarContractors.BtnEditRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarContractors_BtnEditRowClicked);
            this.toolBarContractors.BtnAddRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.toolBarContractors_BtnAddRowClicked);
            // 
            // btnJoinAccounts
            // 
            this.btnJoinAccounts.Image = global::magazyn.Properties.Resources.arrow_join;
            this.btnJoinAccounts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnJoinAccounts.Name = "btnJoinAccounts";
            this.btnJoinAccounts.Size = new System.Drawing.Size(61, 22);
            this.btnJoinAccounts.Text = "Połącz";
            this.btnJoinAccounts.Click += new System.EventHandler(this.btnJoinAccounts_Click);
            // 
            // btnCreateDocForAccount
            // 
            this.btnCreateDocForAccount.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocForAccount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocForAccount.Name = "btnCreateDocForAccount";
            this.btnCreateDocForAccount.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocForAccount.Text = "Utwórz dokument";
            this.btnCreateDocForAccount.DropDownOpening += new System.EventHandler(this.btnCreateDocForAccount_DropDownOpening);
            // 
            // pnlAccountDC
            // 
            this.pnlAccountDC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccountDC.Location = new System.Drawing.Point(3, 79);
            this.pnlAccountDC.Name = "pnlAccountDC";
            this.pnlAccountDC.Size = new System.Drawing.Size(787, 1);
            this.pnlAccountDC.TabIndex = 3;
            // 
            // tabDeliveries
            // 
            this.tabDeliveries.Controls.Add(this.tblDeliveries);
            this.tabDeliveries.Location = new System.Drawing.Point(4, 22);
            this.tabDeliveries.Name = "tabDeliveries";
            this.tabDeliveries.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeliveries.Size = new System.Drawing.Size(799, 539);
            this.tabDeliveries.TabIndex = 3;
            this.tabDeliveries.Text = "Dostawy";
            this.tabDeliveries.UseVisualStyleBackColor = true;
            // 
            // tblDeliveries
            // 
            this.tblDeliveries.ColumnCount = 1;
            this.tblDeliveries.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeliveries.Controls.Add(this.tscDeliveries, 0, 1);
            this.tblDeliveries.Controls.Add(this.pnlDeliveries, 0, 0);
            this.tblDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDeliveries.Location = new System.Drawing.Point(3, 3);
            this.tblDeliveries.Name = "tblDeliveries";
            this.tblDeliveries.RowCount = 2;
            this.tblDeliveries.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDeliveries.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeliveries.Size = new System.Drawing.Size(793, 533);
            this.tblDeliveries.TabIndex = 0;
            // 
            // tscDeliveries
            // 
            // 
            // tscDeliveries.ContentPanel
            // 
            this.tscDeliveries.ContentPanel.Controls.Add(this.dgcDeliveries);
            this.tscDeliveries.ContentPanel.Size = new System.Drawing.Size(787, 376);
            this.tscDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscDeliveries.Location = new System.Drawing.Point(3, 129);
            this.tscDeliveries.Name = "tscDeliveries";
            this.tscDeliveries.Size = new System.Drawing.Size(787, 401);
            this.tscDeliveries.TabIndex = 0;
            this.tscDeliveries.Text = "toolStripContainer1";
            // 
            // tscDeliveries.TopToolStripPanel
            // 
            this.tscDeliveries.TopToolStripPanel.Controls.Add(this.gtcDeliveries);
            // 
            // dgcDeliveries
            // 
            this.dgcDeliveries.AllowDescriptionRows = false;
            this.dgcDeliveries.AllowUpDownItemsOrdering = false;
            this.dgcDeliveries.AutoLinkItemAndAccountColumns = true;
            this.dgcDeliveries.BackColor = System.Drawing.SystemColors.Window;
            this.dgcDeliveries.BlockDataReloading = false;
            this.dgcDeliveries.BlockRowManipulation = false;
            this.dgcDeliveries.BlockSaveSettings = false;
            this.dgcDeliveries.BoldColumn = null;
            this.dgcDeliveries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcDeliveries.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcDeliveries.ColumnsToHide")));
            this.dgcDeliveries.ConnectionString = null;
            this.dgcDeliveries.DescRowNrColumn = null;
            this.dgcDeliveries.DescRowsNullColumn = null;
            this.dgcDeliveries.DescRowTextColumn = null;
            this.dgcDeliveries.DescRowTextMaxLength = 100;
            this.dgcDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcDeliveries.FiltersTable = "Filters";
            this.dgcDeliveries.GridSettingsTable = "GridSettings";
            this.dgcDeliveries.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcDeliveries.HeavyColumns")));
            this.dgcDeliveries.HiddenColumnsThreshold = 10;
            this.dgcDeliveries.IsBinded = false;
            this.dgcDeliveries.IsWarehouseIndependent = false;
            this.dgcDeliveries.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcDeliveries.LinkAccountNameColumn = "Kontrahent";
            this.dgcDeliveries.LinkItemIdColumn = "IDTowaru";
            this.dgcDeliveries.LinkItemNameColumn = "Nazwa";
            this.dgcDeliveries.Location = new System.Drawing.Point(0, 0);
            this.dgcDeliveries.MultiSelect = true;
            this.dgcDeliveries.Name = "dgcDeliveries";
            this.dgcDeliveries.NoLock = false;
            this.dgcDeliveries.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcDeliveries.NoSelectionAtFirstLoad = false;
            this.dgcDeliveries.PagingMode = true;
            this.dgcDeliveries.PagingModeSwithingEnabled = true;
            this.dgcDeliveries.ResizeAllRows = true;
            session4.Key = "_DynamicGridCtrl";
            session4.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session4.UserID = -1;
            this.dgcDeliveries.Session = session4;
            this.dgcDeliveries.SettingsLoaded = false;
            this.dgcDeliveries.ShowCloseButton = false;
            this.dgcDeliveries.Size = new System.Drawing.Size(787, 376);
            this.dgcDeliveries.SortAscending = true;
            this.dgcDeliveries.SortedColumn = null;
            this.dgcDeliveries.SqlParameters = null;
            this.dgcDeliveries.SqlQuery = null;
            this.dgcDeliveries.TabIndex = 0;
            this.dgcDeliveries.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcDeliveries_CellMouseDoubleClick);
            // 
            // gtcDeliveries
            // 
            this.gtcDeliveries.BtnAddRowName = "&Dodaj";
            this.gtcDeliveries.BtnDeleteRowRowName = "&Usuń";
            this.gtcDeliveries.BtnEditRowName = "&Edytuj";
            this.gtcDeliveries.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtcDeliveries.BtnHistoryName = "&Historia";
            this.gtcDeliveries.BtnOpenName = "&Otwórz";
            this.gtcDeliveries.BtnPrintName = "D&rukuj";
            this.gtcDeliveries.ClipboardSupport = false;
            this.gtcDeliveries.DeleteRowDelegateMethod = null;
            this.gtcDeliveries.Dock = System.Windows.Forms.DockStyle.None;
            this.gtcDeliveries.DynamicGrid = this.dgcDeliveries;
            this.gtcDeliveries.EditOnDblClick = true;
            this.gtcDeliveries.IsPermissionsDesignMode = false;
            this.gtcDeliveries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDeliveriesLabels,
            this.btnCreateDocumentForDeliveries});
            this.gtcDeliveries.Location = new System.Drawing.Point(3, 0);
            this.gtcDeliveries.Name = "gtcDeliveries";
            this.gtcDeliveries.ShowBtnAddRow = false;
            this.gtcDeliveries.ShowBtnDeleteRow = false;
            this.gtcDeliveries.ShowBtnDropDownPrint = false;
            this.gtcDeliveries.ShowBtnEditRow = false;
            this.gtcDeliveries.ShowBtnExportToExcel = true;
            this.gtcDeliveries.ShowBtnHistory = false;
            this.gtcDeliveries.ShowBtnOpen = true;
            this.gtcDeliveries.ShowBtnPrint = true;
            this.gtcDeliveries.Size = new System.Drawing.Size(456, 25);
            this.gtcDeliveries.TabIndex = 0;
            this.gtcDeliveries.BtnOpenClicked += new System.EventHandler<GridToolbarEventArgs>(this.gtcDeliveries_BtnOpenClicked);
            // 
            // tsbDeliveriesLabels
            // 
            this.tsbDeliveriesLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.tsbDeliveriesLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeliveriesLabels.Name = "tsbDeliveriesLabels";
            this.tsbDeliveriesLabels.Size = new System.Drawing.Size(68, 22);
            this.tsbDeliveriesLabels.Text = "Etykiety";
            this.tsbDeliveriesLabels.Click += new System.EventHandler(this.tsbDeliveriesLabels_Click);
            // 
            // btnCreateDocumentForDeliveries
            // 
            this.btnCreateDocumentForDeliveries.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocumentForDeliveries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocumentForDeliveries.Name = "btnCreateDocumentForDeliveries";
            this.btnCreateDocumentForDeliveries.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocumentForDeliveries.Text = "Utwórz dokument";
            // 
            // pnlDeliveries
            // 
            this.pnlDeliveries.Controls.Add(this.chkDlvAllWarehouse);
            this.pnlDeliveries.Controls.Add(this.lormenexDlvDocuments);
            this.pnlDeliveries.Controls.Add(this.label11);
            this.pnlDeliveries.Controls.Add(this.lblDlvSeries);
            this.pnlDeliveries.Controls.Add(this.txtDlvSeries);
            this.pnlDeliveries.Controls.Add(this.lormenexDlvLocations);
            this.pnlDeliveries.Controls.Add(this.lblDlvLocation);
            this.pnlDeliveries.Controls.Add(this.cmbDeliveriesItemGroup);
            this.pnlDeliveries.Controls.Add(this.label10);
            this.pnlDeliveries.Controls.Add(this.lormenexDeliveriesSupplier);
            this.pnlDeliveries.Controls.Add(this.lormenexDeliveriesItem);
            this.pnlDeliveries.Controls.Add(this.label7);
            this.pnlDeliveries.Controls.Add(this.label8);
            this.pnlDeliveries.Controls.Add(this.btnRefreshDeliveries);
            this.pnlDeliveries.Controls.Add(this.lormenexDeliveries);
            this.pnlDeliveries.Controls.Add(this.label6);
            this.pnlDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeliveries.Location = new System.Drawing.Point(3, 3);
            this.pnlDeliveries.Name = "pnlDeliveries";
            this.pnlDeliveries.Size = new System.Drawing.Size(787, 120);
            this.pnlDeliveries.TabIndex = 1;
            // 
            // chkDlvAllWarehouse
            // 
            this.chkDlvAllWarehouse.AutoSize = true;
            this.chkDlvAllWarehouse.Location = new System.Drawing.Point(414, 87);
            this.chkDlvAllWarehouse.Name = "chkDlvAllWarehouse";
            this.chkDlvAllWarehouse.Size = new System.Drawing.Size(192, 17);
            this.chkDlvAllWarehouse.TabIndex = 63;
            this.chkDlvAllWarehouse.Text = "Szukaj we wszystkich magazynach";
            this.chkDlvAllWarehouse.UseVisualStyleBackColor = true;
            this.chkDlvAllWarehouse.CheckedChanged += new System.EventHandler(this.chkDlvAllWarehouse_CheckedChanged);
            // 
            // lormenexDlvDocuments
            // 
            this.lormenexDlvDocuments.AutoLinkItemAndAccountColumns = false;
            this.lormenexDlvDocuments.BindIfNotEnabled = true;
            this.lormenexDlvDocuments.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDlvDocuments.CustomBinder = null;
            this.lormenexDlvDocuments.DynamicGrid = null;
            this.lormenexDlvDocuments.FiltersTable = "Filters";
            this.lormenexDlvDocuments.GridSettingsTable = "GridSettings";
            this.lormenexDlvDocuments.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDlvDocuments.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDlvDocuments.IdColumn = null;
            this.lormenexDlvDocuments.Location = new System.Drawing.Point(114, 84);
            this.lormenexDlvDocuments.Mandatory = false;
            this.lormenexDlvDocuments.Name = "lormenexDlvDocuments";
            this.lormenexDlvDocuments.NameColumn = null;
            this.lormenexDlvDocuments.ReadOnly = false;
            this.lormenexDlvDocuments.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDlvDocuments.SelectedID = int.MinValue;
            this.lormenexDlvDocuments.Size = new System.Drawing.Size(286, 20);
            this.lormenexDlvDocuments.SqlConnectionString = null;
            this.lormenexDlvDocuments.SqlParameters = null;
            this.lormenexDlvDocuments.SqlQuery = null;
            this.lormenexDlvDocuments.TabIndex = 44;
            this.lormenexDlvDocuments.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexDlvDocuments_SelectedItemChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(6, 88);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "z dostawy";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDlvSeries
            // 
            this.lblDlvSeries.Location = new System.Drawing.Point(419, 61);
            this.lblDlvSeries.Name = "lblDlvSeries";
            this.lblDlvSeries.Size = new System.Drawing.Size(102, 13);
            this.lblDlvSeries.TabIndex = 43;
            this.lblDlvSeries.Text = "nr serii";
            this.lblDlvSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDlvSeries
            // 
            this.txtDlvSeries.Location = new System.Drawing.Point(527, 58);
            this.txtDlvSeries.Name = "txtDlvSeries";
            this.txtDlvSeries.Size = new System.Drawing.Size(215, 20);
            this.txtDlvSeries.TabIndex = 42;
            this.txtDlvSeries.TextChanged += new System.EventHandler(this.txtDlvSeries_TextChanged);
            // 
            // lormenexDlvLocations
            // 
            this.lormenexDlvLocations.AutoLinkItemAndAccountColumns = false;
            this.lormenexDlvLocations.BindIfNotEnabled = true;
            this.lormenexDlvLocations.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDlvLocations.CustomBinder = null;
            this.lormenexDlvLocations.DynamicGrid = null;
            this.lormenexDlvLocations.FiltersTable = "Filters";
            this.lormenexDlvLocations.GridSettingsTable = "GridSettings";
            this.lormenexDlvLocations.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDlvLocations.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDlvLocations.IdColumn = null;
            this.lormenexDlvLocations.Location = new System.Drawing.Point(527, 33);
            this.lormenexDlvLocations.Mandatory = false;
            this.lormenexDlvLocations.Name = "lormenexDlvLocations";
            this.lormenexDlvLocations.NameColumn = null;
            this.lormenexDlvLocations.ReadOnly = false;
            this.lormenexDlvLocations.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDlvLocations.SelectedID = int.MinValue;
            this.lormenexDlvLocations.Size = new System.Drawing.Size(215, 20);
            this.lormenexDlvLocations.SqlConnectionString = null;
            this.lormenexDlvLocations.SqlParameters = null;
            this.lormenexDlvLocations.SqlQuery = null;
            this.lormenexDlvLocations.TabIndex = 40;
            this.lormenexDlvLocations.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexDlvLocations_SelectedItemChanged);
            // 
            // lblDlvLocation
            // 
            this.lblDlvLocation.Location = new System.Drawing.Point(419, 37);
            this.lblDlvLocation.Name = "lblDlvLocation";
            this.lblDlvLocation.Size = new System.Drawing.Size(102, 13);
            this.lblDlvLocation.TabIndex = 41;
            this.lblDlvLocation.Text = "w lokalizacji";
            this.lblDlvLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDeliveriesItemGroup
            // 
            this.cmbDeliveriesItemGroup.FormattingEnabled = true;
            this.cmbDeliveriesItemGroup.Location = new System.Drawing.Point(527, 7);
            this.cmbDeliveriesItemGroup.Name = "cmbDeliveriesItemGroup";
            this.cmbDeliveriesItemGroup.Size = new System.Drawing.Size(215, 21);
            this.cmbDeliveriesItemGroup.TabIndex = 38;
            this.cmbDeliveriesItemGroup.Text = "Wszystkie";
            this.cmbDeliveriesItemGroup.SelectedIndexChanged += new System.EventHandler(this.cmbDeliveriesItemGroup_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(422, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 13);
            this.label10.TabIndex = 39;
            this.label10.Text = "grupa towarów";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexDeliveriesSupplier
            // 
            this.lormenexDeliveriesSupplier.AutoLinkItemAndAccountColumns = false;
            this.lormenexDeliveriesSupplier.BindIfNotEnabled = true;
            this.lormenexDeliveriesSupplier.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDeliveriesSupplier.CustomBinder = null;
            this.lormenexDeliveriesSupplier.DynamicGrid = null;
            this.lormenexDeliveriesSupplier.FiltersTable = "Filters";
            this.lormenexDeliveriesSupplier.GridSettingsTable = "GridSettings";
            this.lormenexDeliveriesSupplier.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDeliveriesSupplier.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDeliveriesSupplier.IdColumn = null;
            this.lormenexDeliveriesSupplier.Location = new System.Drawing.Point(114, 58);
            this.lormenexDeliveriesSupplier.Mandatory = false;
            this.lormenexDeliveriesSupplier.Name = "lormenexDeliveriesSupplier";
            this.lormenexDeliveriesSupplier.NameColumn = null;
            this.lormenexDeliveriesSupplier.ReadOnly = false;
            this.lormenexDeliveriesSupplier.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDeliveriesSupplier.SelectedID = int.MinValue;
            this.lormenexDeliveriesSupplier.Size = new System.Drawing.Size(286, 20);
            this.lormenexDeliveriesSupplier.SqlConnectionString = null;
            this.lormenexDeliveriesSupplier.SqlParameters = null;
            this.lormenexDeliveriesSupplier.SqlQuery = null;
            this.lormenexDeliveriesSupplier.TabIndex = 35;
            this.lormenexDeliveriesSupplier.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSupplier_SelectedItemChanged);
            // 
            // lormenexDeliveriesItem
            // 
            this.lormenexDeliveriesItem.AutoLinkItemAndAccountColumns = false;
            this.lormenexDeliveriesItem.BindIfNotEnabled = true;
            this.lormenexDeliveriesItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDeliveriesItem.CustomBinder = null;
            this.lormenexDeliveriesItem.DynamicGrid = null;
            this.lormenexDeliveriesItem.FiltersTable = "Filters";
            this.lormenexDeliveriesItem.GridSettingsTable = "GridSettings";
            this.lormenexDeliveriesItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDeliveriesItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDeliveriesItem.IdColumn = null;
            this.lormenexDeliveriesItem.Location = new System.Drawing.Point(114, 32);
            this.lormenexDeliveriesItem.Mandatory = false;
            this.lormenexDeliveriesItem.Name = "lormenexDeliveriesItem";
            this.lormenexDeliveriesItem.NameColumn = null;
            this.lormenexDeliveriesItem.ReadOnly = false;
            this.lormenexDeliveriesItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDeliveriesItem.SelectedID = int.MinValue;
            this.lormenexDeliveriesItem.Size = new System.Drawing.Size(286, 20);
            this.lormenexDeliveriesItem.SqlConnectionString = null;
            this.lormenexDeliveriesItem.SqlParameters = null;
            this.lormenexDeliveriesItem.SqlQuery = null;
            this.lormenexDeliveriesItem.TabIndex = 34;
            this.lormenexDeliveriesItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexDeliveriesItem_SelectedItemChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 37;
            this.label7.Text = "Zawierający towar";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(102, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Dla kontrahenta";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefreshDeliveries
            // 
            this.btnRefreshDeliveries.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefreshDeliveries.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshDeliveries.Location = new System.Drawing.Point(689, 84);
            this.btnRefreshDeliveries.Name = "btnRefreshDeliveries";
            this.btnRefreshDeliveries.Size = new System.Drawing.Size(85, 25);
            this.btnRefreshDeliveries.TabIndex = 33;
            this.btnRefreshDeliveries.Text = " &Odśwież";
            this.btnRefreshDeliveries.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshDeliveries.UseVisualStyleBackColor = true;
            this.btnRefreshDeliveries.Click += new System.EventHandler(this.btnRefreshDeliveries_Click);
            // 
            // lormenexDeliveries
            // 
            this.lormenexDeliveries.AutoLinkItemAndAccountColumns = true;
            this.lormenexDeliveries.BindIfNotEnabled = true;
            this.lormenexDeliveries.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDeliveries.CustomBinder = null;
            this.lormenexDeliveries.DynamicGrid = this.dgcDeliveries;
            this.lormenexDeliveries.FiltersTable = "Filters";
            this.lormenexDeliveries.GridSettingsTable = "GridSettings";
            this.lormenexDeliveries.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexDeliveries.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowAll;
            this.lormenexDeliveries.IdColumn = null;
            this.lormenexDeliveries.Location = new System.Drawing.Point(114, 6);
            this.lormenexDeliveries.Mandatory = false;
            this.lormenexDeliveries.Name = "lormenexDeliveries";
            this.lormenexDeliveries.NameColumn = null;
            this.lormenexDeliveries.ReadOnly = false;
            this.lormenexDeliveries.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexDeliveries.SelectedID = int.MinValue;
            this.lormenexDeliveries.Size = new System.Drawing.Size(286, 20);
            this.lormenexDeliveries.SqlConnectionString = null;
            this.lormenexDeliveries.SqlParameters = null;
            this.lormenexDeliveries.SqlQuery = null;
            this.lormenexDeliveries.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Fragment tekstu";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabSN
            // 
            this.tabSN.Controls.Add(this.tlpSN);
            this.tabSN.Location = new System.Drawing.Point(4, 22);
            this.tabSN.Name = "tabSN";
            this.tabSN.Padding = new System.Windows.Forms.Padding(3);
            this.tabSN.Size = new System.Drawing.Size(799, 539);
            this.tabSN.TabIndex = 4;
            this.tabSN.Text = "Numery Seryjne";
            this.tabSN.UseVisualStyleBackColor = true;
            // 
            // tlpSN
            // 
            this.tlpSN.ColumnCount = 1;
            this.tlpSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSN.Controls.Add(this.pnlSN, 0, 0);
            this.tlpSN.Controls.Add(this.tscSN, 0, 1);
            this.tlpSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSN.Location = new System.Drawing.Point(3, 3);
            this.tlpSN.Name = "tlpSN";
            this.tlpSN.RowCount = 2;
            this.tlpSN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 406F));
            this.tlpSN.Size = new System.Drawing.Size(793, 533);
            this.tlpSN.TabIndex = 0;
            // 
            // pnlSN
            // 
            this.pnlSN.Controls.Add(this.chkSNAllWarehouse);
            this.pnlSN.Controls.Add(this.chkOnStock);
            this.pnlSN.Controls.Add(this.lormenexSNDoc);
            this.pnlSN.Controls.Add(this.label12);
            this.pnlSN.Controls.Add(this.lblSNSeries);
            this.pnlSN.Controls.Add(this.txtSNSeries);
            this.pnlSN.Controls.Add(this.lormenexSNLocation);
            this.pnlSN.Controls.Add(this.lblSNLocation);
            this.pnlSN.Controls.Add(this.cmbSNGroup);
            this.pnlSN.Controls.Add(this.label16);
            this.pnlSN.Controls.Add(this.lormenexSNAccount);
            this.pnlSN.Controls.Add(this.lormenexSNItem);
            this.pnlSN.Controls.Add(this.label17);
            this.pnlSN.Controls.Add(this.label18);
            this.pnlSN.Controls.Add(this.btnSNRefresh);
            this.pnlSN.Controls.Add(this.lormenexSN);
            this.pnlSN.Controls.Add(this.label19);
            this.pnlSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSN.Location = new System.Drawing.Point(3, 3);
            this.pnlSN.Name = "pnlSN";
            this.pnlSN.Size = new System.Drawing.Size(787, 120);
            this.pnlSN.TabIndex = 0;
            // 
            // chkSNAllWarehouse
            // 
            this.chkSNAllWarehouse.AutoSize = true;
            this.chkSNAllWarehouse.Location = new System.Drawing.Point(414, 87);
            this.chkSNAllWarehouse.Name = "chkSNAllWarehouse";
            this.chkSNAllWarehouse.Size = new System.Drawing.Size(192, 17);
            this.chkSNAllWarehouse.TabIndex = 62;
            this.chkSNAllWarehouse.Text = "Szukaj we wszystkich magazynach";
            this.chkSNAllWarehouse.UseVisualStyleBackColor = true;
            this.chkSNAllWarehouse.CheckedChanged += new System.EventHandler(this.chkSNAllWarehouse_CheckedChanged);
            // 
            // chkOnStock
            // 
            this.chkOnStock.AutoSize = true;
            this.chkOnStock.Checked = true;
            this.chkOnStock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnStock.Location = new System.Drawing.Point(612, 87);
            this.chkOnStock.Name = "chkOnStock";
            this.chkOnStock.Size = new System.Drawing.Size(71, 17);
            this.chkOnStock.TabIndex = 61;
            this.chkOnStock.Text = "Na stanie";
            this.chkOnStock.UseVisualStyleBackColor = true;
            this.chkOnStock.CheckedChanged += new System.EventHandler(this.chkOnStock_CheckedChanged);
            // 
            // lormenexSNDoc
            // 
            this.lormenexSNDoc.AutoLinkItemAndAccountColumns = false;
            this.lormenexSNDoc.BindIfNotEnabled = true;
            this.lormenexSNDoc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSNDoc.CustomBinder = null;
            this.lormenexSNDoc.DynamicGrid = null;
            this.lormenexSNDoc.FiltersTable = "Filters";
            this.lormenexSNDoc.GridSettingsTable = "GridSettings";
            this.lormenexSNDoc.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSNDoc.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSNDoc.IdColumn = null;
            this.lormenexSNDoc.Location = new System.Drawing.Point(114, 84);
            this.lormenexSNDoc.Mandatory = false;
            this.lormenexSNDoc.Name = "lormenexSNDoc";
            this.lormenexSNDoc.NameColumn = null;
            this.lormenexSNDoc.ReadOnly = false;
            this.lormenexSNDoc.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSNDoc.SelectedID = int.MinValue;
            this.lormenexSNDoc.Size = new System.Drawing.Size(286, 20);
            this.lormenexSNDoc.SqlConnectionString = null;
            this.lormenexSNDoc.SqlParameters = null;
            this.lormenexSNDoc.SqlQuery = null;
            this.lormenexSNDoc.TabIndex = 59;
            this.lormenexSNDoc.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSNDoc_SelectedItemChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(6, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(102, 13);
            this.label12.TabIndex = 60;
            this.label12.Text = "z dostawy";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSNSeries
            // 
            this.lblSNSeries.Location = new System.Drawing.Point(419, 61);
            this.lblSNSeries.Name = "lblSNSeries";
            this.lblSNSeries.Size = new System.Drawing.Size(102, 13);
            this.lblSNSeries.TabIndex = 58;
            this.lblSNSeries.Text = "nr serii";
            this.lblSNSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSNSeries.Visible = false;
            // 
            // txtSNSeries
            // 
            this.txtSNSeries.Location = new System.Drawing.Point(527, 58);
            this.txtSNSeries.Name = "txtSNSeries";
            this.txtSNSeries.Size = new System.Drawing.Size(215, 20);
            this.txtSNSeries.TabIndex = 57;
            this.txtSNSeries.Visible = false;
            this.txtSNSeries.TextChanged += new System.EventHandler(this.txtSNSeries_TextChanged);
            // 
            // lormenexSNLocation
            // 
            this.lormenexSNLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexSNLocation.BindIfNotEnabled = true;
            this.lormenexSNLocation.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSNLocation.CustomBinder = null;
            this.lormenexSNLocation.DynamicGrid = null;
            this.lormenexSNLocation.FiltersTable = "Filters";
            this.lormenexSNLocation.GridSettingsTable = "GridSettings";
            this.lormenexSNLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSNLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSNLocation.IdColumn = null;
            this.lormenexSNLocation.Location = new System.Drawing.Point(527, 33);
            this.lormenexSNLocation.Mandatory = false;
            this.lormenexSNLocation.Name = "lormenexSNLocation";
            this.lormenexSNLocation.NameColumn = null;
            this.lormenexSNLocation.ReadOnly = false;
            this.lormenexSNLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSNLocation.SelectedID = int.MinValue;
            this.lormenexSNLocation.Size = new System.Drawing.Size(215, 20);
            this.lormenexSNLocation.SqlConnectionString = null;
            this.lormenexSNLocation.SqlParameters = null;
            this.lormenexSNLocation.SqlQuery = null;
            this.lormenexSNLocation.TabIndex = 55;
            this.lormenexSNLocation.Visible = false;
            this.lormenexSNLocation.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSNLocation_SelectedItemChanged);
            // 
            // lblSNLocation
            // 
            this.lblSNLocation.Location = new System.Drawing.Point(419, 37);
            this.lblSNLocation.Name = "lblSNLocation";
            this.lblSNLocation.Size = new System.Drawing.Size(102, 13);
            this.lblSNLocation.TabIndex = 56;
            this.lblSNLocation.Text = "lokalizacja";
            this.lblSNLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSNLocation.Visible = false;
            // 
            // cmbSNGroup
            // 
            this.cmbSNGroup.FormattingEnabled = true;
            this.cmbSNGroup.Location = new System.Drawing.Point(527, 7);
            this.cmbSNGroup.Name = "cmbSNGroup";
            this.cmbSNGroup.Size = new System.Drawing.Size(215, 21);
            this.cmbSNGroup.TabIndex = 53;
            this.cmbSNGroup.Text = "Wszystkie";
            this.cmbSNGroup.SelectedIndexChanged += new System.EventHandler(this.cmbSNGroup_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(422, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(99, 13);
            this.label16.TabIndex = 54;
            this.label16.Text = "grupa towarów";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexSNAccount
            // 
            this.lormenexSNAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexSNAccount.BindIfNotEnabled = true;
            this.lormenexSNAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSNAccount.CustomBinder = null;
            this.lormenexSNAccount.DynamicGrid = null;
            this.lormenexSNAccount.FiltersTable = "Filters";
            this.lormenexSNAccount.GridSettingsTable = "GridSettings";
            this.lormenexSNAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSNAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSNAccount.IdColumn = null;
            this.lormenexSNAccount.Location = new System.Drawing.Point(114, 58);
            this.lormenexSNAccount.Mandatory = false;
            this.lormenexSNAccount.Name = "lormenexSNAccount";
            this.lormenexSNAccount.NameColumn = null;
            this.lormenexSNAccount.ReadOnly = false;
            this.lormenexSNAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSNAccount.SelectedID = int.MinValue;
            this.lormenexSNAccount.Size = new System.Drawing.Size(286, 20);
            this.lormenexSNAccount.SqlConnectionString = null;
            this.lormenexSNAccount.SqlParameters = null;
            this.lormenexSNAccount.SqlQuery = null;
            this.lormenexSNAccount.TabIndex = 50;
            this.lormenexSNAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSNAccount_SelectedItemChanged);
            // 
            // lormenexSNItem
            // 
            this.lormenexSNItem.AutoLinkItemAndAccountColumns = false;
            this.lormenexSNItem.BindIfNotEnabled = true;
            this.lormenexSNItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSNItem.CustomBinder = null;
            this.lormenexSNItem.DynamicGrid = null;
            this.lormenexSNItem.FiltersTable = "Filters";
            this.lormenexSNItem.GridSettingsTable = "GridSettings";
            this.lormenexSNItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSNItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSNItem.IdColumn = null;
            this.lormenexSNItem.Location = new System.Drawing.Point(114, 32);
            this.lormenexSNItem.Mandatory = false;
            this.lormenexSNItem.Name = "lormenexSNItem";
            this.lormenexSNItem.NameColumn = null;
            this.lormenexSNItem.ReadOnly = false;
            this.lormenexSNItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSNItem.SelectedID = int.MinValue;
            this.lormenexSNItem.Size = new System.Drawing.Size(286, 20);
            this.lormenexSNItem.SqlConnectionString = null;
            this.lormenexSNItem.SqlParameters = null;
            this.lormenexSNItem.SqlQuery = null;
            this.lormenexSNItem.TabIndex = 49;
            this.lormenexSNItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSNItem_SelectedItemChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 35);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 13);
            this.label17.TabIndex = 52;
            this.label17.Text = "towar";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(102, 13);
            this.label18.TabIndex = 51;
            this.label18.Text = "kontrahent";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSNRefresh
            // 
            this.btnSNRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnSNRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSNRefresh.Location = new System.Drawing.Point(689, 83);
            this.btnSNRefresh.Name = "btnSNRefresh";
            this.btnSNRefresh.Size = new System.Drawing.Size(85, 25);
            this.btnSNRefresh.TabIndex = 48;
            this.btnSNRefresh.Text = " &Odśwież";
            this.btnSNRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSNRefresh.UseVisualStyleBackColor = true;
            this.btnSNRefresh.Click += new System.EventHandler(this.btnSNRefresh_Click);
            // 
            // lormenexSN
            // 
            this.lormenexSN.AutoLinkItemAndAccountColumns = true;
            this.lormenexSN.BindIfNotEnabled = true;
            this.lormenexSN.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSN.CustomBinder = null;
            this.lormenexSN.DynamicGrid = this.dgcSN;
            this.lormenexSN.FiltersTable = "Filters";
            this.lormenexSN.GridSettingsTable = "GridSettings";
            this.lormenexSN.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexSN.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowAll;
            this.lormenexSN.IdColumn = null;
            this.lormenexSN.Location = new System.Drawing.Point(114, 6);
            this.lormenexSN.Mandatory = false;
            this.lormenexSN.Name = "lormenexSN";
            this.lormenexSN.NameColumn = null;
            this.lormenexSN.ReadOnly = false;
            this.lormenexSN.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
            this.lormenexSN.SelectedID = int.MinValue;
            this.lormenexSN.Size = new System.Drawing.Size(286, 20);
            this.lormenexSN.SqlConnectionString = null;
            this.lormenexSN.SqlParameters = null;
            this.lormenexSN.SqlQuery = null;
            this.lormenexSN.TabIndex = 46;
            // 
            // dgcSN
            // 
            this.dgcSN.AllowDescriptionRows = false;
            this.dgcSN.AllowUpDownItemsOrdering = false;
            this.dgcSN.AutoLinkItemAndAccountColumns = true;
            this.dgcSN.BackColor = System.Drawing.SystemColors.Window;
            this.dgcSN.BlockDataReloading = false;
            this.dgcSN.BlockRowManipulation = false;
            this.dgcSN.BlockSaveSettings = false;
            this.dgcSN.BoldColumn = null;
            this.dgcSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcSN.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcSN.ColumnsToHide")));
            this.dgcSN.ConnectionString = null;
            this.dgcSN.DescRowNrColumn = null;
            this.dgcSN.DescRowsNullColumn = null;
            this.dgcSN.DescRowTextColumn = null;
            this.dgcSN.DescRowTextMaxLength = 100;
            this.dgcSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcSN.FiltersTable = "Filters";
            this.dgcSN.GridSettingsTable = "GridSettings";
            this.dgcSN.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcSN.HeavyColumns")));
            this.dgcSN.HiddenColumnsThreshold = 10;
            this.dgcSN.IsBinded = false;
            this.dgcSN.IsWarehouseIndependent = false;
            this.dgcSN.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcSN.LinkAccountNameColumn = "Kontrahent";
            this.dgcSN.LinkItemIdColumn = "IDTowaru";
            this.dgcSN.LinkItemNameColumn = "Towar";
            this.dgcSN.Location = new System.Drawing.Point(0, 0);
            this.dgcSN.MultiSelect = true;
            this.dgcSN.Name = "dgcSN";
            this.dgcSN.NoLock = false;
            this.dgcSN.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcSN.NoSelectionAtFirstLoad = false;
            this.dgcSN.PagingMode = true;
            this.dgcSN.PagingModeSwithingEnabled = true;
            this.dgcSN.ResizeAllRows = true;
            session5.Key = "_DynamicGridCtrl";
            session5.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session5.UserID = -1;
            this.dgcSN.Session = session5;
            this.dgcSN.SettingsLoaded = false;
            this.dgcSN.ShowCloseButton = false;
            this.dgcSN.Size = new System.Drawing.Size(787, 376);
            this.dgcSN.SortAscending = true;
            this.dgcSN.SortedColumn = null;
            this.dgcSN.SqlParameters = null;
            this.dgcSN.SqlQuery = null;
            this.dgcSN.TabIndex = 0;
            this.dgcSN.SelvaRioExceptionEventHandler += new System.EventHandler<Commons.Events.SelvaRioExceptionEventArgs>(this.dgcSN_SelvaRioExceptionEventHandler);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(3, 10);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(105, 13);
            this.label19.TabIndex = 47;
            this.label19.Text = "Numer seryjny";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tscSN
            // 
            // 
            // tscSN.ContentPanel
            // 
            this.tscSN.ContentPanel.Controls.Add(this.dgcSN);
            this.tscSN.ContentPanel.Size = new System.Drawing.Size(787, 376);
            this.tscSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscSN.Location = new System.Drawing.Point(3, 129);
            this.tscSN.Name = "tscSN";
            this.tscSN.Size = new System.Drawing.Size(787, 401);
            this.tscSN.TabIndex = 1;
            this.tscSN.Text = "toolStripContainer1";
            // 
            // tscSN.TopToolStripPanel
            // 
            this.tscSN.TopToolStripPanel.Controls.Add(this.gtSN);
            // 
            // gtSN
            // 
            this.gtSN.BtnAddRowName = "&Dodaj";
            this.gtSN.BtnDeleteRowRowName = "&Usuń";
            this.gtSN.BtnEditRowName = "&Edytuj";
            this.gtSN.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtSN.BtnHistoryName = "&Historia";
            this.gtSN.BtnOpenName = "&Otwórz";
            this.gtSN.BtnPrintName = "D&rukuj";
            this.gtSN.ClipboardSupport = false;
            this.gtSN.DeleteRowDelegateMethod = null;
            this.gtSN.Dock = System.Windows.Forms.DockStyle.None;
            this.gtSN.DynamicGrid = this.dgcSN;
            this.gtSN.EditOnDblClick = true;
            this.gtSN.IsPermissionsDesignMode = false;
            this.gtSN.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSNLabels,
            this.btnUpdateSN,
            this.btnCreateDocForSerialNumbers});
            this.gtSN.Location = new System.Drawing.Point(3, 0);
            this.gtSN.Name = "gtSN";
            this.gtSN.ShowBtnAddRow = false;
            this.gtSN.ShowBtnDeleteRow = false;
            this.gtSN.ShowBtnDropDownPrint = false;
            this.gtSN.ShowBtnEditRow = true;
            this.gtSN.ShowBtnExportToExcel = true;
            this.gtSN.ShowBtnHistory = false;
            this.gtSN.ShowBtnOpen = true;
            this.gtSN.ShowBtnPrint = true;
            this.gtSN.Size = new System.Drawing.Size(595, 25);
            this.gtSN.TabIndex = 0;
            this.gtSN.BtnOpenClicked += new System.EventHandler<GridToolbarEventArgs>(this.gtSN_BtnOpenClicked);
            this.gtSN.BtnEditRowClicked += new System.EventHandler<GridToolbarEventArgs>(this.gtSN_BtnEditRowClicked);
            // 
            // tsbSNLabels
            // 
            this.tsbSNLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.tsbSNLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSNLabels.Name = "tsbSNLabels";
            this.tsbSNLabels.Size = new System.Drawing.Size(68, 22);
            this.tsbSNLabels.Text = "Etykiety";
            this.tsbSNLabels.Click += new System.EventHandler(this.tsbSNLabels_Click);
            // 
            // btnUpdateSN
            // 
            this.btnUpdateSN.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnUpdateSN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateSN.Name = "btnUpdateSN";
            this.btnUpdateSN.Size = new System.Drawing.Size(79, 22);
            this.btnUpdateSN.Text = "Aktualizuj";
            this.btnUpdateSN.Click += new System.EventHandler(this.btnUpdateSN_Click);
            // 
            // btnCreateDocForSerialNumbers
            // 
            this.btnCreateDocForSerialNumbers.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocForSerialNumbers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocForSerialNumbers.Name = "btnCreateDocForSerialNumbers";
            this.btnCreateDocForSerialNumbers.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocForSerialNumbers.Text = "Utwórz dokument";
            this.btnCreateDocForSerialNumbers.DropDownOpening += new System.EventHandler(this.btnCreateDocForSerialNumbers_DropDownOpening);
            // 
            // btnAccountChange
            // 
            this.btnAccountChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnAccountChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccountChange.Name = "btnAccountChange";
            this.btnAccountChange.Size = new System.Drawing.Size(67, 22);
            this.btnAccountChange.Text = "Zmiana";
            this.btnAccountChange.Click += new System.EventHandler(this.btnAccountChange_Click);
            // 
            // frmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 565);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmSearch";
            this.ShowInTaskbar = false;
            this.Text = "Wyszukiwanie";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmSearch_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearch_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSearch_FormClosed);
            this.Load += new System.EventHandler(this.frmSearch_Load);
            this.Shown += new System.EventHandler(this.frmSearch_Shown);
            this.ResizeBegin += new System.EventHandler(this.frmSearch_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.frmSearch_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.frmSearch_SizeChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSearch_KeyPress);
            this.tableLayoutPanel.ResumeLayout(false);
            this.pnlItemsButtons.ResumeLayout(false);
            this.panelArticlesControls.ResumeLayout(false);
            this.panelArticlesControls.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.toolBarArticles.ResumeLayout(false);
            this.toolBarArticles.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabArticles.ResumeLayout(false);
            this.tabDocuments.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlDocuments.ResumeLayout(false);
            this.pnlDocuments.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.pnlDocumentButtons.ResumeLayout(false);
            this.tabContractors.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.pnlAccountsButtons.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.toolBarContractors.ResumeLayout(false);
            this.toolBarContractors.PerformLayout();
            this.tabDeliveries.ResumeLayout(false);
            this.tblDeliveries.ResumeLayout(false);
            this.tscDeliveries.ContentPanel.ResumeLayout(false);
            this.tscDeliveries.TopToolStripPanel.ResumeLayout(false);
            this.tscDeliveries.TopToolStripPanel.PerformLayout();
            this.tscDeliveries.ResumeLayout(false);
            this.tscDeliveries.PerformLayout();
            this.gtcDeliveries.ResumeLayout(false);
            this.gtcDeliveries.PerformLayout();
            this.pnlDeliveries.ResumeLayout(false);
            this.pnlDeliveries.PerformLayout();
            this.tabSN.ResumeLayout(false);
            this.tlpSN.ResumeLayout(false);
            this.pnlSN.ResumeLayout(false);
            this.pnlSN.PerformLayout();
            this.tscSN.ContentPanel.ResumeLayout(false);
            this.tscSN.TopToolStripPanel.ResumeLayout(false);
            this.tscSN.TopToolStripPanel.PerformLayout();
            this.tscSN.ResumeLayout(false);
            this.tscSN.PerformLayout();
            this.gtSN.ResumeLayout(false);
            this.gtSN.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
