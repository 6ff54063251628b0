/*
 * Creates or edits a price list, its items and its assigned contractors in one dialog. A
 * constructor id of -1 makes Load insert a new price list row at once, so items and contractors
 * can be attached to a real id before the user saves. Load then fills the currency combo, item
 * grid, form fields and contractor list, and sets the net/gross and type radio buttons. SaveData
 * validates and writes the header; closing by any route other than a successful OK deletes a list
 * that is still new. Contractor changes are written to the database immediately, so Cancel does
 * not undo them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Prices;
using magazyn.Logika.Modules;
using magazyn.Properties;
using Str = magazyn.Commons.Utils.Str;

namespace magazyn.Forms.PriceLists
{
    public class frmPriceListEdit : SelvaRioForm
    {
        /// <summary>
        /// True while the row inserted by Load has not been saved yet; FormClosing deletes the row
        /// in that state, SaveData clears it, and VerifyInput runs the duplicate-name check only
        /// while it is set.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// Set only after OK saved successfully, so FormClosing does not treat that close as a
        /// cancel and delete the list.
        /// </summary>
        private bool m_skipCloseEvent;
        private System.ComponentModel.IContainer components;

        #region Konstruktor, Load, notify grida, OnShow etc

        public frmPriceListEdit(int id)
        {            
            m_priceListID = id;
            InitializeComponent();
            T.Translate(this);
        }

        private void frmPriceListEdit_Load(object sender, EventArgs e)
        {
            if (m_priceListID == -1)
            {
                m_isNew = true;
                Text = T.R("Nowy cennik");

                try
                {
                    // Inserts the row with defaults: the default currency, net prices when the
                    // pricing mode is Netto, the current warehouse, the current user and type
                    // Warehouse_Sell. Every later query uses the returned id.
                    m_priceListID = PriceListsDAO.Instance.Create(Ustawienia.DefaultCurrency.ID, Ustawienia.PricesMode ==
                        PricesModes.Netto, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, PriceListTypes.Warehouse_Sell);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się utworzyć cennika: @1", ex.Message);
                    Invoke(new MethodInvoker(Close));
                    // Returning here skips all binding against the list that could not be created.
                    return;
                }
            }
            else
                Text = T.R("Edycja cennika") + ": " + PriceListsDAO.Instance.GetName(m_priceListID);          
            db.BindCombo(cmbCurrency, "Currencies.SelectCurrencies.sql", "IDCurrency", "Kod waluty");
            // Set before MyBinding.Read, so values read from the row are applied after this
            // default.
            cmbCurrency.SelectedValue = Ustawienia.DefaultCurrency.ID;

            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);

            ReloadElements(m_selectedID);

            MyBinding.Read(this, "IDPriceList = " + m_priceListID);
            // Of the pair, only rbNet has a Tag (IsNet), so only it can be set from the row; when
            // it stays unchecked, gross is checked explicitly so one of the two is always
            // selected.
            if (!rbNet.Checked)
                rbGross.Checked = true;

            // Without VAT both buttons are disabled but keep the loaded value, which SaveData
            // still passes on.
            rbGross.Enabled = rbNet.Enabled = Ustawienia.UseVat;

            // The type is read through the DAO, not MyBinding, because the three type buttons have
            // empty Tags. Any type other than Rental or Warehouse_Buy shows as Warehouse_Sell.
            PriceListTypes priceListType = PriceListsDAO.Instance.GetPriceListType(m_priceListID);

            if (priceListType == PriceListTypes.Rental)
                rbRental.Checked = true;
            else if (priceListType == PriceListTypes.Warehouse_Buy)
                rbWarehouseBuy.Checked = true;
            else
                rbWarehouseSell.Checked = true;

            rbRental.Visible = ModuleManager.IsRentalActive();
            rbWarehouseBuy.Visible = rbWarehouseSell.Visible = ModuleManager.IsWarehouseActive();
            lblPriceListType.Visible = ModuleManager.IsRentalActive() || ModuleManager.IsWarehouseActive();

            // Lists the contractors currently pointing at this price list, with IDKontrahenta as
            // item values.
            db.BindList(lbAccounts, "PriceLists.SelectAccounts.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@ID", m_priceListID));
        }    
     
        private int m_priceListID = -1;
        public int PriceListID { get { return m_priceListID; } }

        /// <summary>
        /// Row to highlight once the form is shown; callers may set it through SelectedID before
        /// showing.
        /// </summary>
        private int m_selectedID = -1;
        
        public int SelectedID { get { return m_selectedID; } set { m_selectedID = value; } }

        /// <summary>
        /// The argument only decides auto-selection (any value but -1). The warehouse filter is
        /// DBNull when the show-all box is checked, which is its designer default, otherwise the
        /// current warehouse id.
        /// </summary>
        private void ReloadElements(int selectedID)
        {
            bool autoSelect = false;
            if (selectedID != -1)
                autoSelect = true;

            dgElements.Bind(db.R("PriceLists.SelectPriceListItems.sql"), "IDPriceListItem", autoSelect, new SqlParameter("@ID", m_priceListID),
                new SqlParameter("@WarehouseID", chkShowAllWarehouses.Checked ? DBNull.Value : (object)Magazyny.AktualnyMagazyn.Id));
        }

        /// <summary>
        /// Selection is done here, after Load has bound the grid and the form is visible.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (m_selectedID != -1)
                dgElements.SelectRowWithID(m_selectedID);                   
        }

        #endregion

        #region Zapis danych

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a failed save the dialog stays open with the user's input.
            if (SaveData())
            {
                m_skipCloseEvent = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Zapisuje dane, zwraca true jesli ok
        /// </summary>
        private bool SaveData()
        {
            if (!VerifyInput()) return false;

            try
            {                
                // Besides the bound fields, the user id and the integer value of the chosen type
                // are saved; the id returned replaces m_priceListID. Clearing m_isNew keeps the
                // row from being deleted by a later cancel.
                m_priceListID = MyBinding.Save(this, "IDPriceList", m_priceListID, "IDUser", Ustawienia.IdUzytkownika.ToString(), "PricesType", ((int)GetPricesListType()).ToString());                
                m_isNew = false;
                return true;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd @1", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Throws when no type button is checked; SaveData catches this and reports it as a save
        /// error.
        /// </summary>
        private PriceListTypes GetPricesListType()
        {
            if (rbWarehouseBuy.Checked)
                return PriceListTypes.Warehouse_Buy;
            else if (rbWarehouseSell.Checked)
                return PriceListTypes.Warehouse_Sell;
            else if (rbRental.Checked)
                return PriceListTypes.Rental;
            else
                throw new Exception("Unsupported price list type");
        }

        #endregion
        #region Weryfikacja danych

        /// <summary>
        /// Stops at the first failed check and clears old error marks first. The duplicate check
        /// uses the trimmed name and runs only for new lists, so renaming an existing list is not
        /// checked.
        /// </summary>
        private bool VerifyInput()
        {
            errorProvider.Clear();

            if (Str.IsEmpty(txtName.Text))
            {
                errorProvider.SetError(txtName, T.R("Nazwa nie może być pusta."));
                MsgBox.ShowWarning("Nazwa nie może być pusta.");
                return false;
            }

            if (m_isNew && PriceListsDAO.Instance.ExistsWithName(txtName.Text.Trim()))
            {
                errorProvider.SetError(txtName, T.R("Cennik o tej samej nazwie już istnieje."));
                MsgBox.ShowWarning("Cennik o tej samej nazwie już istnieje.");
                return false;
            }

            if (cmbCurrency.SelectedItem == null)
            {
                errorProvider.SetError(cmbCurrency, T.R("Proszę wybrać walutę."));
                MsgBox.ShowWarning("Proszę wybrać walutę.");
                return false;
            }

            return true;
        }

        #endregion
        #region Zarzadzanie kontehentami

        /// <summary>
        /// A contractor holds one price list (GetPriceList returns a single id, -1 for none);
        /// assigning it here replaces any other list after the user confirms, and the change is
        /// stored at once.
        /// </summary>
        private void btnAddAccount_Click(object sender, EventArgs e)
        {            
            frmSearch frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Accounts);
            frm.Multiselect = false;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int accountID = frm.SelectedElement;

                if (ListBoxHelper.ContainsItemWithID(lbAccounts, accountID))
                {
                    MsgBox.ShowWarning("Wybrany kontrahent już jest przypisany do tego cennika.");
                    return;
                }

                int otherPriceList = ContractorDAO.Instance.GetPriceList(accountID);

                if (otherPriceList != -1)
                {
                    if (MsgBox.ShowQuestion("Kontrahent @1 już jest przypisany do cennika @2. Czy na pewno chcesz zmienić cennik tego kontrahenta?",
                            ContractorDAO.Instance.GetContractorName(accountID), PriceListsDAO.Instance.GetName(otherPriceList)) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                ContractorDAO.Instance.SetPriceList(accountID, m_priceListID);

                ComboItem ci = new ComboItem(ContractorDAO.Instance.GetContractorName(accountID), accountID);
                lbAccounts.Items.Add(ci);
                lbAccounts.SelectedItem = ci;
            }
        }

        private void btnRemoveAccount_Click(object sender, EventArgs e)
        {
            // Stored immediately; the contractor no longer has any price list.
            if (lbAccounts.SelectedItem is ComboItem)
            {
                ComboItem ci = (ComboItem)lbAccounts.SelectedItem;
  
                if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć kontrahenta @1 z biężącego cennika?", ci.Text) == DialogResult.Yes)
                {
                    ContractorDAO.Instance.RemovePriceList(ci.Value);
                    lbAccounts.Items.Remove(ci);
                }
            }
        }

        #endregion

        #region Dispose dialogu

        private void frmPriceListEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
	        // btnAnuluj carries DialogResult.Cancel, so Cancel, Escape and the window's X all
	        // arrive here with the flag unset.
	        if (m_skipCloseEvent)
		        return; // Form was closed using [OK] button

            // Form was closed using [Cancel] button or X button in form toolbar
            if (m_isNew)
            {
                PriceListsDAO.Instance.Delete(m_priceListID);
            }
        }

        #endregion
      
        #region Odsluga gridtoolbara

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Saving first gives the item dialog a stored header, and it receives the current net
            // flag, currency, name and type from the form.
            if (!SaveData())
                return;

            frmPriceListItemEdit frm = new frmPriceListItemEdit(m_priceListID, -1, rbNet.Checked, cmbCurrency.GetSelectedValueInt(), txtName.Text, GetPricesListType());

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                dgElements.SelectRowWithID(frm.ElementID);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            List<int> selectedIDs = dgElements.GetSelectedRowsIDsInt();
            // The grid is reloaded even when the user answers No, clearing the selection either
            // way.
            if (selectedIDs.Count == 0) return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") == DialogResult.Yes)
            {                
                foreach (int id in selectedIDs)
                {
                    PriceListsDAO.Instance.DeleteItem(id);
                }
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int id = dgElements.GetSelectedRowID();

            if (id == -1) return;

            // Teraz sprawdzamy, czy to towar z innego magazynu
            int articleID = db.SqlIntQ("SELECT IDItem FROM [PriceListItems] WHERE [IDPriceListItem] = @ID", new SqlParameter("@ID", id));

            if (articleID != -1)
            {
                int itemWarehouseID = ArticlesDAO.Instance.GetArticleWarehouseID(articleID);

                // Items from other warehouses appear when the show-all box is checked, but can
                // only be edited while that warehouse is current.
                if (itemWarehouseID != Magazyny.AktualnyMagazyn.Id)
                {
                    MsgBox.ShowWarning("Aby edytować tę pozycję przejdź do magazynu @1", SelvaRioDAO.Instance.GetWarehouseName(itemWarehouseID));
                    return;
                }
            }

            frmPriceListItemEdit frm = new frmPriceListItemEdit(m_priceListID, id, rbNet.Checked, cmbCurrency.GetSelectedValueInt(), txtName.Text, GetPricesListType());

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #endregion        

        private void chkShowAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            // -1 reloads without auto-selecting a row, since the previous selection may be
            // filtered out.
            ReloadElements(-1);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // The import dialog's result is ignored; the grid is reloaded after every import
            // attempt.
            frmPriceListImport frm = new frmPriceListImport(m_priceListID);            
            frm.ShowDialog(this);
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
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
        /// Designer layout: the grid fills the tool-strip container, btnImport is added to
        /// gridToolbar's items, and the three type buttons share panel1 as one radio group. Both
        /// warehouse buttons start checked here, so Load sets the type explicitly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriceListEdit));
            DalnoZa.Utils.Session session1 = new DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new GridToolbar.GridToolbarCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbNet = new System.Windows.Forms.RadioButton();
            this.rbGross = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lbAccounts = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddAccount = new System.Windows.Forms.Button();
            this.btnRemoveAccount = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkShowAllWarehouses = new System.Windows.Forms.CheckBox();
            this.lblPriceListType = new System.Windows.Forms.Label();
            this.rbRental = new System.Windows.Forms.RadioButton();
            this.rbWarehouseSell = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbWarehouseBuy = new System.Windows.Forms.RadioButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(523, 289);
            this.toolStripContainer1.Location = new System.Drawing.Point(12, 129);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(523, 314);
            this.toolStripContainer1.TabIndex = 5;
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
            this.dgElements.MultiSelect = true;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(523, 289);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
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
            this.btnImport});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(428, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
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
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(109, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(280, 20);
            this.txtName.TabIndex = 0;
            this.txtName.Tag = "Name";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(91, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Nazwa:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Location = new System.Drawing.Point(109, 38);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(127, 21);
            this.cmbCurrency.TabIndex = 1;
            this.cmbCurrency.Tag = "IDCurrency";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Waluta:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbNet
            // 
            this.rbNet.AutoSize = true;
            this.rbNet.Location = new System.Drawing.Point(109, 65);
            this.rbNet.Name = "rbNet";
            this.rbNet.Size = new System.Drawing.Size(51, 17);
            this.rbNet.TabIndex = 2;
            this.rbNet.TabStop = true;
            this.rbNet.Tag = "IsNet";
            this.rbNet.Text = "Netto";
            this.rbNet.UseVisualStyleBackColor = true;
            // 
            // rbGross
            // 
            this.rbGross.AutoSize = true;
            this.rbGross.Location = new System.Drawing.Point(204, 65);
            this.rbGross.Name = "rbGross";
            this.rbGross.Size = new System.Drawing.Size(53, 17);
            this.rbGross.TabIndex = 3;
            this.rbGross.TabStop = true;
            this.rbGross.Text = "Brutto";
            this.rbGross.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "Typ cen:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAccounts
            // 
            this.lbAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAccounts.FormattingEnabled = true;
            this.lbAccounts.Location = new System.Drawing.Point(541, 48);
            this.lbAccounts.Name = "lbAccounts";
            this.lbAccounts.Size = new System.Drawing.Size(242, 394);
            this.lbAccounts.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(538, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Przypisani kontrahenci:";
            // 
            // btnAddAccount
            // 
            this.btnAddAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddAccount.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddAccount.Location = new System.Drawing.Point(721, 19);
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.Size = new System.Drawing.Size(28, 23);
            this.btnAddAccount.TabIndex = 6;
            this.btnAddAccount.UseVisualStyleBackColor = true;
            this.btnAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
            // 
            // btnRemoveAccount
            // 
            this.btnRemoveAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveAccount.Image = global::magazyn.Properties.Resources.Delete;
            this.btnRemoveAccount.Location = new System.Drawing.Point(755, 19);
            this.btnRemoveAccount.Name = "btnRemoveAccount";
            this.btnRemoveAccount.Size = new System.Drawing.Size(28, 23);
            this.btnRemoveAccount.TabIndex = 7;
            this.btnRemoveAccount.UseVisualStyleBackColor = true;
            this.btnRemoveAccount.Click += new System.EventHandler(this.btnRemoveAccount_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Ceny towarów:";
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(708, 445);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 10;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(627, 445);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // chkShowAllWarehouses
            // 
            this.chkShowAllWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowAllWarehouses.AutoSize = true;
            this.chkShowAllWarehouses.Checked = true;
            this.chkShowAllWarehouses.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAllWarehouses.Location = new System.Drawing.Point(12, 451);
            this.chkShowAllWarehouses.Name = "chkShowAllWarehouses";
            this.chkShowAllWarehouses.Size = new System.Drawing.Size(217, 17);
            this.chkShowAllWarehouses.TabIndex = 11;
            this.chkShowAllWarehouses.Text = "Pokaż towary ze wszystkich magazynów";
            this.chkShowAllWarehouses.UseVisualStyleBackColor = true;
            this.chkShowAllWarehouses.CheckedChanged += new System.EventHandler(this.chkShowAllWarehouses_CheckedChanged);
            // 
            // lblPriceListType
            // 
            this.lblPriceListType.Location = new System.Drawing.Point(12, 83);
            this.lblPriceListType.Name = "lblPriceListType";
            this.lblPriceListType.Size = new System.Drawing.Size(91, 20);
            this.lblPriceListType.TabIndex = 14;
            this.lblPriceListType.Text = "Rodzaj cennika:";
            this.lblPriceListType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbRental
            // 
            this.rbRental.AutoSize = true;
            this.rbRental.Location = new System.Drawing.Point(281, 3);
            this.rbRental.Name = "rbRental";
            this.rbRental.Size = new System.Drawing.Size(96, 17);
            this.rbRental.TabIndex = 13;
            this.rbRental.Tag = "";
            this.rbRental.Text = "Wypożyczalnia";
            this.rbRental.UseVisualStyleBackColor = true;
            // 
            // rbWarehouseSell
            // 
            this.rbWarehouseSell.AutoSize = true;
            this.rbWarehouseSell.Checked = true;
            this.rbWarehouseSell.Location = new System.Drawing.Point(0, 3);
            this.rbWarehouseSell.Name = "rbWarehouseSell";
            this.rbWarehouseSell.Size = new System.Drawing.Size(119, 17);
            this.rbWarehouseSell.TabIndex = 12;
            this.rbWarehouseSell.TabStop = true;
            this.rbWarehouseSell.Tag = "";
            this.rbWarehouseSell.Text = "Magazyn - sprzedaż";
            this.rbWarehouseSell.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbWarehouseBuy);
            this.panel1.Controls.Add(this.rbRental);
            this.panel1.Controls.Add(this.rbWarehouseSell);
            this.panel1.Location = new System.Drawing.Point(109, 83);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 32);
            this.panel1.TabIndex = 15;
            // 
            // rbWarehouseBuy
            // 
            this.rbWarehouseBuy.AutoSize = true;
            this.rbWarehouseBuy.Checked = true;
            this.rbWarehouseBuy.Location = new System.Drawing.Point(145, 3);
            this.rbWarehouseBuy.Name = "rbWarehouseBuy";
            this.rbWarehouseBuy.Size = new System.Drawing.Size(106, 17);
            this.rbWarehouseBuy.TabIndex = 14;
            this.rbWarehouseBuy.TabStop = true;
            this.rbWarehouseBuy.Tag = "";
            this.rbWarehouseBuy.Text = "Magazyn - zakup";
            this.rbWarehouseBuy.UseVisualStyleBackColor = true;
            // 
            // frmPriceListEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(795, 480);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblPriceListType);
            this.Controls.Add(this.chkShowAllWarehouses);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRemoveAccount);
            this.Controls.Add(this.btnAddAccount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbAccounts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rbGross);
            this.Controls.Add(this.rbNet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPriceListEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "PriceLists";
            this.Text = "Edycja cennika";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPriceListEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmPriceListEdit_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private ToolStripContainer toolStripContainer1;
        private TextBox txtName;
        private Label lblName;
        private ComboBox cmbCurrency;
        private Label label1;
        private RadioButton rbNet;
        private RadioButton rbGross;
        private Label label2;
        private ListBox lbAccounts;
        private Label label3;
        private Button btnAddAccount;
        private Button btnRemoveAccount;
        private DynamicGridCtrl dgElements;
        private GridToolbarCtrl gridToolbar;
        private Label label4;
        private Button btnAnuluj;
        private Button btnOK;
        private ErrorProvider errorProvider;
        private CheckBox chkShowAllWarehouses;
        private ToolStripButton btnImport;
        private Panel panel1;
        private RadioButton rbRental;
        private RadioButton rbWarehouseSell;
        private Label lblPriceListType;
        private RadioButton rbWarehouseBuy;
    }
}
