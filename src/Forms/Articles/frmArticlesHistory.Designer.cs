using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Binding;
using magazyn.Logika.Modules;
using magazyn.DalnoZa.Utils;
using System.Windows.Forms;
namespace magazyn.Forms.Articles
{
    partial class frmArticlesHistory
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticlesHistory));
            Session sessionWarehouse = new Session();
            Session sessionOrders = new Session();
            Session sessionInvoices = new Session();
            Session sessionReservations = new Session();
            this.gtcWarehouse = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgcWarehouse = new DynamicGridCtrl();
            this.lormenexArticles = new HintTextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblArticle = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabWarehouse = new System.Windows.Forms.TabPage();
            this.tabOrders = new System.Windows.Forms.TabPage();
            this.dgcOrders = new DynamicGridCtrl();
            this.gtcOrders = new GridToolbarCtrl();
            this.tabInvoices = new System.Windows.Forms.TabPage();
            this.dgcInvoices = new DynamicGridCtrl();
            this.gtcInvoices = new GridToolbarCtrl();
            this.tabReservations = new System.Windows.Forms.TabPage();
            this.dgcReservations = new DynamicGridCtrl();
            this.gtcReservations = new GridToolbarCtrl();
            this.tabControl.SuspendLayout();
            this.tabWarehouse.SuspendLayout();
            this.tabOrders.SuspendLayout();
            this.tabInvoices.SuspendLayout();
            this.tabReservations.SuspendLayout();
            this.SuspendLayout();
            // 
            // gtcWarehouse
            // 
            this.gtcWarehouse.DynamicGrid = this.dgcWarehouse;
            this.gtcWarehouse.EditOnDblClick = true;
            this.gtcWarehouse.Location = new System.Drawing.Point(3, 3);
            this.gtcWarehouse.Name = "gtcWarehouse";
            this.gtcWarehouse.ShowBtnAddRow = false;
            this.gtcWarehouse.ShowBtnDeleteRow = false;
            this.gtcWarehouse.ShowBtnEditRow = false;
            this.gtcWarehouse.ShowBtnExportToExcel = true;
            this.gtcWarehouse.ShowBtnHistory = false;
            this.gtcWarehouse.ShowBtnOpen = true;
            this.gtcWarehouse.ShowBtnPrint = true;
            this.gtcWarehouse.Size = new System.Drawing.Size(769, 25);
            this.gtcWarehouse.TabIndex = 32;
            this.gtcWarehouse.BtnOpenClicked += this.toolbar_BtnOpenClicked;
            // 
            // dgcWarehouse
            // 
            this.dgcWarehouse.AllowDescriptionRows = false;
            this.dgcWarehouse.AllowUpDownItemsOrdering = false;
            this.dgcWarehouse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcWarehouse.AutoLinkItemAndAccountColumns = true;
            this.dgcWarehouse.BackColor = System.Drawing.SystemColors.Window;
            this.dgcWarehouse.BlockDataReloading = false;
            this.dgcWarehouse.BlockRowManipulation = false;
            this.dgcWarehouse.BlockSaveSettings = false;
            this.dgcWarehouse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcWarehouse.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcWarehouse.ColumnsToHide")));
            this.dgcWarehouse.ConnectionString = null;
            this.dgcWarehouse.DescRowNrColumn = null;
            this.dgcWarehouse.DescRowsNullColumn = null;
            this.dgcWarehouse.DescRowTextColumn = null;
            this.dgcWarehouse.DescRowTextMaxLength = 100;
            this.dgcWarehouse.FiltersTable = "Filters";
            this.dgcWarehouse.GridSettingsTable = "GridSettings";
            this.dgcWarehouse.HiddenColumnsThreshold = 10;
            this.dgcWarehouse.IsBinded = false;
            this.dgcWarehouse.IsWarehouseIndependent = false;
            this.dgcWarehouse.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcWarehouse.LinkAccountNameColumn = "Nazwa kontrahenta";
            this.dgcWarehouse.LinkItemIdColumn = "IDTowaru";
            this.dgcWarehouse.LinkItemNameColumn = "Nazwa";
            this.dgcWarehouse.Location = new System.Drawing.Point(0, 31);
            this.dgcWarehouse.MultiSelect = false;
            this.dgcWarehouse.Name = "dgcWarehouse";
            this.dgcWarehouse.NoSelectionAtFirstLoad = false;
            this.dgcWarehouse.PagingMode = true;
            this.dgcWarehouse.PagingModeSwithingEnabled = true;
            this.dgcWarehouse.ResizeAllRows = true;
            sessionWarehouse.Key = "_DynamicGridCtrl";
            sessionWarehouse.KeyMode = SessionKeyModes.Strong;
            sessionWarehouse.UserID = -1;
            this.dgcWarehouse.Session = sessionWarehouse;
            this.dgcWarehouse.SettingsLoaded = false;
            this.dgcWarehouse.ShowCloseButton = false;
            this.dgcWarehouse.Size = new System.Drawing.Size(772, 370);
            this.dgcWarehouse.SortAscending = true;
            this.dgcWarehouse.SortedColumn = null;
            this.dgcWarehouse.SqlParameters = null;
            this.dgcWarehouse.SqlQuery = null;
            this.dgcWarehouse.TabIndex = 0;
            this.dgcWarehouse.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grid_CellMouseDoubleClick);
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(132, 12);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(269, 21);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 31;
            this.lormenexArticles.Tag = "IDTowaru";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(544, 12);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(188, 20);
            this.txtBarCode.TabIndex = 6;
            this.txtBarCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarCode_KeyPress);
            // 
            // lblBarCode
            // 
            this.lblBarCode.Location = new System.Drawing.Point(442, 15);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(96, 13);
            this.lblBarCode.TabIndex = 7;
            this.lblBarCode.Text = "Kod kreskowy:";
            this.lblBarCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArticle
            // 
            this.lblArticle.Location = new System.Drawing.Point(38, 15);
            this.lblArticle.Name = "lblArticle";
            this.lblArticle.Size = new System.Drawing.Size(88, 13);
            this.lblArticle.TabIndex = 1;
            this.lblArticle.Text = "Nazwa towaru:";
            this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabWarehouse);
            this.tabControl.Controls.Add(this.tabOrders);
            this.tabControl.Controls.Add(this.tabInvoices);
            this.tabControl.Controls.Add(this.tabReservations);
            this.tabControl.Location = new System.Drawing.Point(1, 39);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(783, 433);
            this.tabControl.TabIndex = 32;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabWarehouse
            // 
            this.tabWarehouse.Controls.Add(this.dgcWarehouse);
            this.tabWarehouse.Controls.Add(this.gtcWarehouse);
            this.tabWarehouse.Location = new System.Drawing.Point(4, 22);
            this.tabWarehouse.Name = "tabWarehouse";
            this.tabWarehouse.Padding = new System.Windows.Forms.Padding(3);
            this.tabWarehouse.Size = new System.Drawing.Size(775, 407);
            this.tabWarehouse.TabIndex = 0;
            this.tabWarehouse.Text = "Magazyn";
            this.tabWarehouse.UseVisualStyleBackColor = true;
            // 
            // tabOrders
            // 
            this.tabOrders.Controls.Add(this.dgcOrders);
            this.tabOrders.Controls.Add(this.gtcOrders);
            this.tabOrders.Location = new System.Drawing.Point(4, 22);
            this.tabOrders.Name = "tabOrders";
            this.tabOrders.Padding = new System.Windows.Forms.Padding(3);
            this.tabOrders.Size = new System.Drawing.Size(775, 407);
            this.tabOrders.TabIndex = 1;
            this.tabOrders.Text = "Zamówienia";
            this.tabOrders.UseVisualStyleBackColor = true;
            // 
            // dgcOrders
            // 
            this.dgcOrders.AllowDescriptionRows = false;
            this.dgcOrders.AllowUpDownItemsOrdering = false;
            this.dgcOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcOrders.AutoLinkItemAndAccountColumns = true;
            this.dgcOrders.BackColor = System.Drawing.SystemColors.Window;
            this.dgcOrders.BlockDataReloading = false;
            this.dgcOrders.BlockRowManipulation = false;
            this.dgcOrders.BlockSaveSettings = false;
            this.dgcOrders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcOrders.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcOrders.ColumnsToHide")));
            this.dgcOrders.ConnectionString = null;
            this.dgcOrders.DescRowNrColumn = null;
            this.dgcOrders.DescRowsNullColumn = null;
            this.dgcOrders.DescRowTextColumn = null;
            this.dgcOrders.DescRowTextMaxLength = 100;
            this.dgcOrders.FiltersTable = "Filters";
            this.dgcOrders.GridSettingsTable = "GridSettings";
            this.dgcOrders.HiddenColumnsThreshold = 10;
            this.dgcOrders.IsBinded = false;
            this.dgcOrders.IsWarehouseIndependent = false;
            this.dgcOrders.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcOrders.LinkAccountNameColumn = "Nazwa kontrahenta";
            this.dgcOrders.LinkItemIdColumn = "IDTowaru";
            this.dgcOrders.LinkItemNameColumn = "Nazwa";
            this.dgcOrders.Location = new System.Drawing.Point(1, 32);
            this.dgcOrders.MultiSelect = false;
            this.dgcOrders.Name = "dgcOrders";
            this.dgcOrders.NoSelectionAtFirstLoad = false;
            this.dgcOrders.PagingMode = true;
            this.dgcOrders.PagingModeSwithingEnabled = true;
            this.dgcOrders.ResizeAllRows = true;
            sessionOrders.Key = "_DynamicGridCtrl";
            sessionOrders.KeyMode = SessionKeyModes.Strong;
            sessionOrders.UserID = -1;
            this.dgcOrders.Session = sessionOrders;
            this.dgcOrders.SettingsLoaded = false;
            this.dgcOrders.ShowCloseButton = false;
            this.dgcOrders.Size = new System.Drawing.Size(772, 370);
            this.dgcOrders.SortAscending = true;
            this.dgcOrders.SortedColumn = null;
            this.dgcOrders.SqlParameters = null;
            this.dgcOrders.SqlQuery = null;
            this.dgcOrders.TabIndex = 33;
            this.dgcOrders.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grid_CellMouseDoubleClick);
            // 
            // gtcOrders
            // 
            this.gtcOrders.DynamicGrid = this.dgcOrders;
            this.gtcOrders.EditOnDblClick = true;
            this.gtcOrders.Location = new System.Drawing.Point(3, 3);
            this.gtcOrders.Name = "gtcOrders";
            this.gtcOrders.ShowBtnAddRow = false;
            this.gtcOrders.ShowBtnDeleteRow = false;
            this.gtcOrders.ShowBtnEditRow = false;
            this.gtcOrders.ShowBtnExportToExcel = true;
            this.gtcOrders.ShowBtnHistory = false;
            this.gtcOrders.ShowBtnOpen = true;
            this.gtcOrders.ShowBtnPrint = true;
            this.gtcOrders.Size = new System.Drawing.Size(769, 25);
            this.gtcOrders.TabIndex = 34;
            this.gtcOrders.BtnOpenClicked += this.toolbar_BtnOpenClicked;
            // 
            // tabInvoices
            // 
            this.tabInvoices.Controls.Add(this.dgcInvoices);
            this.tabInvoices.Controls.Add(this.gtcInvoices);
            this.tabInvoices.Location = new System.Drawing.Point(4, 22);
            this.tabInvoices.Name = "tabInvoices";
            this.tabInvoices.Padding = new System.Windows.Forms.Padding(3);
            this.tabInvoices.Size = new System.Drawing.Size(775, 407);
            this.tabInvoices.TabIndex = 2;
            this.tabInvoices.Text = "Faktury";
            this.tabInvoices.UseVisualStyleBackColor = true;
            // 
            // dgcInvoices
            // 
            this.dgcInvoices.AllowDescriptionRows = false;
            this.dgcInvoices.AllowUpDownItemsOrdering = false;
            this.dgcInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcInvoices.AutoLinkItemAndAccountColumns = true;
            this.dgcInvoices.BackColor = System.Drawing.SystemColors.Window;
            this.dgcInvoices.BlockDataReloading = false;
            this.dgcInvoices.BlockRowManipulation = false;
            this.dgcInvoices.BlockSaveSettings = false;
            this.dgcInvoices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcInvoices.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcInvoices.ColumnsToHide")));
            this.dgcInvoices.ConnectionString = null;
            this.dgcInvoices.DescRowNrColumn = null;
            this.dgcInvoices.DescRowsNullColumn = null;
            this.dgcInvoices.DescRowTextColumn = null;
            this.dgcInvoices.DescRowTextMaxLength = 100;
            this.dgcInvoices.FiltersTable = "Filters";
            this.dgcInvoices.GridSettingsTable = "GridSettings";
            this.dgcInvoices.HiddenColumnsThreshold = 10;
            this.dgcInvoices.IsBinded = false;
            this.dgcInvoices.IsWarehouseIndependent = false;
            this.dgcInvoices.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcInvoices.LinkAccountNameColumn = "Nazwa kontrahenta";
            this.dgcInvoices.LinkItemIdColumn = "IDTowaru";
            this.dgcInvoices.LinkItemNameColumn = "Nazwa";
            this.dgcInvoices.Location = new System.Drawing.Point(1, 32);
            this.dgcInvoices.MultiSelect = false;
            this.dgcInvoices.Name = "dgcInvoices";
            this.dgcInvoices.NoSelectionAtFirstLoad = false;
            this.dgcInvoices.PagingMode = true;
            this.dgcInvoices.PagingModeSwithingEnabled = true;
            this.dgcInvoices.ResizeAllRows = true;
            sessionInvoices.Key = "_DynamicGridCtrl";
            sessionInvoices.KeyMode = SessionKeyModes.Strong;
            sessionInvoices.UserID = -1;
            this.dgcInvoices.Session = sessionInvoices;
            this.dgcInvoices.SettingsLoaded = false;
            this.dgcInvoices.ShowCloseButton = false;
            this.dgcInvoices.Size = new System.Drawing.Size(772, 370);
            this.dgcInvoices.SortAscending = true;
            this.dgcInvoices.SortedColumn = null;
            this.dgcInvoices.SqlParameters = null;
            this.dgcInvoices.SqlQuery = null;
            this.dgcInvoices.TabIndex = 33;
            this.dgcInvoices.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grid_CellMouseDoubleClick);
            // 
            // gtcInvoices
            // 
            this.gtcInvoices.DynamicGrid = this.dgcInvoices;
            this.gtcInvoices.EditOnDblClick = true;
            this.gtcInvoices.Location = new System.Drawing.Point(3, 3);
            this.gtcInvoices.Name = "gtcInvoices";
            this.gtcInvoices.ShowBtnAddRow = false;
            this.gtcInvoices.ShowBtnDeleteRow = false;
            this.gtcInvoices.ShowBtnEditRow = false;
            this.gtcInvoices.ShowBtnExportToExcel = true;
            this.gtcInvoices.ShowBtnHistory = false;
            this.gtcInvoices.ShowBtnOpen = true;
            this.gtcInvoices.ShowBtnPrint = true;
            this.gtcInvoices.Size = new System.Drawing.Size(769, 25);
            this.gtcInvoices.TabIndex = 34;
            this.gtcInvoices.BtnOpenClicked += this.toolbar_BtnOpenClicked;
            // 
            // tabReservations
            // 
            this.tabReservations.Controls.Add(this.dgcReservations);
            this.tabReservations.Controls.Add(this.gtcReservations);
            this.tabReservations.Location = new System.Drawing.Point(4, 22);
            this.tabReservations.Name = "tabReservations";
            this.tabReservations.Padding = new System.Windows.Forms.Padding(3);
            this.tabReservations.Size = new System.Drawing.Size(775, 407);
            this.tabReservations.TabIndex = 3;
            this.tabReservations.Text = "Rezerwacje";
            this.tabReservations.UseVisualStyleBackColor = true;
            // 
            // dgcReservations
            // 
            this.dgcReservations.AllowDescriptionRows = false;
            this.dgcReservations.AllowUpDownItemsOrdering = false;
            this.dgcReservations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcReservations.AutoLinkItemAndAccountColumns = true;
            this.dgcReservations.BackColor = System.Drawing.SystemColors.Window;
            this.dgcReservations.BlockDataReloading = false;
            this.dgcReservations.BlockRowManipulation = false;
            this.dgcReservations.BlockSaveSettings = false;
            this.dgcReservations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcReservations.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcReservations.ColumnsToHide")));
            this.dgcReservations.ConnectionString = null;
            this.dgcReservations.DescRowNrColumn = null;
            this.dgcReservations.DescRowsNullColumn = null;
            this.dgcReservations.DescRowTextColumn = null;
            this.dgcReservations.DescRowTextMaxLength = 100;
            this.dgcReservations.FiltersTable = "Filters";
            this.dgcReservations.GridSettingsTable = "GridSettings";
            this.dgcReservations.HiddenColumnsThreshold = 10;
            this.dgcReservations.IsBinded = false;
            this.dgcReservations.IsWarehouseIndependent = false;
            this.dgcReservations.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcReservations.LinkAccountNameColumn = "Nazwa kontrahenta";
            this.dgcReservations.LinkItemIdColumn = "IDTowaru";
            this.dgcReservations.LinkItemNameColumn = "Nazwa";
            this.dgcReservations.Location = new System.Drawing.Point(1, 32);
            this.dgcReservations.MultiSelect = false;
            this.dgcReservations.Name = "dgcReservations";
            this.dgcReservations.NoSelectionAtFirstLoad = false;
            this.dgcReservations.PagingMode = true;
            this.dgcReservations.PagingModeSwithingEnabled = true;
            this.dgcReservations.ResizeAllRows = true;
            sessionReservations.Key = "_DynamicGridCtrl";
            sessionReservations.KeyMode = SessionKeyModes.Strong;
            sessionReservations.UserID = -1;
            this.dgcReservations.Session = sessionReservations;
            this.dgcReservations.SettingsLoaded = false;
            this.dgcReservations.ShowCloseButton = false;
            this.dgcReservations.Size = new System.Drawing.Size(772, 370);
            this.dgcReservations.SortAscending = true;
            this.dgcReservations.SortedColumn = null;
            this.dgcReservations.SqlParameters = null;
            this.dgcReservations.SqlQuery = null;
            this.dgcReservations.TabIndex = 33;
            this.dgcReservations.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grid_CellMouseDoubleClick);
            // 
            // gtcReservations
            // 
            this.gtcReservations.DynamicGrid = this.dgcReservations;
            this.gtcReservations.EditOnDblClick = true;
            this.gtcReservations.Location = new System.Drawing.Point(3, 3);
            this.gtcReservations.Name = "gtcReservations";
            this.gtcReservations.ShowBtnAddRow = false;
            this.gtcReservations.ShowBtnDeleteRow = false;
            this.gtcReservations.ShowBtnEditRow = false;
            this.gtcReservations.ShowBtnExportToExcel = true;
            this.gtcReservations.ShowBtnHistory = false;
            this.gtcReservations.ShowBtnOpen = true;
            this.gtcReservations.ShowBtnPrint = true;
            this.gtcReservations.Size = new System.Drawing.Size(769, 25);
            this.gtcReservations.TabIndex = 34;
            this.gtcReservations.BtnOpenClicked += this.toolbar_BtnOpenClicked;
            // 
            // frmArticlesHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 475);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lormenexArticles);
            this.Controls.Add(this.txtBarCode);
            this.Controls.Add(this.lblBarCode);
            this.Controls.Add(this.lblArticle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArticlesHistory";
            this.Text = "Historia ruchów magazynowych dla towaru";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmArticlesHistory_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmArticlesHistory_FormClosed);
            this.Load += new System.EventHandler(this.frmArticlesHistory_Load);
            this.tabControl.ResumeLayout(false);
            this.tabWarehouse.ResumeLayout(false);
            this.tabWarehouse.PerformLayout();
            this.tabOrders.ResumeLayout(false);
            this.tabOrders.PerformLayout();
            this.tabInvoices.ResumeLayout(false);
            this.tabInvoices.PerformLayout();
            this.tabReservations.ResumeLayout(false);
            this.tabReservations.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        protected System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblArticle;

        public ModuleCodes DefaultHistoryType
        {
            get { return m_defaultHistoryType; }
            set { m_defaultHistoryType = value; }
        }

        private DynamicGridCtrl dgcWarehouse;
        private HintTextBox lormenexArticles;
        private GridToolbarCtrl gtcWarehouse;
        private TabControl tabControl;
        private TabPage tabWarehouse;
        private TabPage tabOrders;
        private TabPage tabInvoices;
        private TabPage tabReservations;
        private DynamicGridCtrl dgcOrders;
        private GridToolbarCtrl gtcOrders;
        private DynamicGridCtrl dgcInvoices;
        private GridToolbarCtrl gtcInvoices;
        private DynamicGridCtrl dgcReservations;
        private GridToolbarCtrl gtcReservations;
        #endregion
    }
}
