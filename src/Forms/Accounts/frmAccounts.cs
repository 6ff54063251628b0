/*
 * Shows contractor accounts in a paged dynamic grid and runs the actions the toolbar offers on
 * them: add, edit, delete, history, label printing, creating a document, joining accounts and a
 * bulk-change wizard. The constructor stores the starting customer, supplier and worker filters,
 * mirrors them onto three toggle buttons and subscribes to the contractor-modified event. Load
 * binds the grid with those filters as SQL parameters. Later, Reload rebuilds the parameters from
 * the toggle states. Most handlers check IsBinded or a -1 selection before they touch the grid,
 * and FormClosed removes the event subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.Model;
using magazyn.Forms.Loading;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Forms.Reports;
using magazyn.GridToolbar.UI;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Forms.Articles;
using magazyn.Forms.Base;
using System.Data.SqlClient;
using magazyn.GridToolbar;

namespace magazyn.Forms.Accounts
{
    public class frmAccounts : SelvaRioForm
    {
        /// <summary>
        /// The flags are stored before InitializeComponent runs, but the toggles are set only after
        /// it. The designer sets all three toggles to Checked, so the assignments that follow are
        /// what make the toggles match the arguments.
        /// </summary>
        public frmAccounts(bool customer, bool supplier, bool worker)
        {
            m_customer = customer;
            m_supplier = supplier;
            m_worker = worker;

            InitializeComponent();
            T.Translate(this);

            tsbEmployees.Checked = m_worker;
            tsbSuppliers.Checked = m_supplier;
            tsbCustomers.Checked = m_customer;

            Magazyny.ZmodyfikowanoDaneKontrahentowEvent += new Magazyny.ZmodyfikowanoDaneKontrahentowDelegate(Magazyny_ZmodyfikowanoDaneKontrahentowEvent);

            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        /// <summary>
        /// The true defaults never survive, because the constructor always overwrites all three
        /// fields.
        /// </summary>
        private bool m_customer = true;
        private bool m_supplier = true;
        private bool m_worker = true;

        /// <summary>
        /// Binding happens here and not in the constructor, so handlers that run before Load find
        /// IsBinded false and return early.
        /// </summary>
        private void frmAccounts_Load(object sender, EventArgs e)
        {
            // The toolbar gets the same method that btnCreateDocument_DropDownOpening calls, so
            // both paths rebuild the document menu for the current selection.
            gtcCustomers.PrepareToolStrip = new GridToolbarCtrl.PrepareToolStripDelegate(PrepareToolStrip);

            string SelectQuery = db.R("Kontrahent.Select1.sql");

            dgcCustomers.ConnectionString = db.BuildConnectionString();
            dgcCustomers.UserID = magazyn.Ustawienia.IdUzytkownika;
            gtcCustomers.ShowHintTextBox("Nazwa", 100);
            // "IDKontrahenta" is the key column, so it supplies the row IDs that the toolbar
            // events and GetSelectedRowID return. The first load uses the constructor flags, which
            // match the toggles at that point.
            dgcCustomers.Bind(SelectQuery, "IDKontrahenta",
                new SqlParameter("@Odbiorca", m_customer), new SqlParameter("@Dostawca", m_supplier),
                new SqlParameter("@Pracownik", m_worker), new SqlParameter("@Lang", T.Language));

            // The column is hidden by its display name, so it disappears whenever the
            // transport-type setting is off.
            if (!Ustawienia.RodzajeTransportu)
            {
                dgcCustomers.HideColumn("Domyślny rodzaj transportu");
            }
        }

        /// <summary>
        /// Reloads only when the grid is already bound. It keeps the current page and selection so
        /// that an edit made elsewhere refreshes the rows in place.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneKontrahentowEvent(object sender, ZmodyfikowanoDaneKontrahentowEventArgs e)
        {
            if (this.dgcCustomers.IsBinded)
            {
                this.dgcCustomers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void gtcCustomers_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // The new-account form gets the constructor's filter flags, not the current toggle
            // states.
            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(m_supplier, m_customer, m_worker);

            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }


        private void gtcCustomers_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(e.SelectedRowID);

            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        /// <summary>
        /// IDs that are not int are skipped. Each failed delete shows its own error, and the grid
        /// reloads once after the whole loop.
        /// </summary>
        private void gtcCustomers_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            //czy na pewno usunąc
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkich zaznaczonych kontrahentów?") == DialogResult.Yes)
            {
                foreach (object row_id in e.SelectedRowsIDs)
                {
                    if (row_id is int)
                    {
                        DeleteRow((int)row_id);
                    }
                }

                this.dgcCustomers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// When the delete fails, documents linked to the contractor are looked up first. Only if
        /// there are none is the raw database error from db.LastError shown.
        /// </summary>
        public void DeleteRow(int id)
        {
            bool success = ContractorDAO.Instance.DeleteAccount(id, true);

            if (!success)
            {
                List<string> docs = ContractorDAO.Instance.GetRelatedDocumentNumbers(id);

                if (docs.Count > 0)
                {
                    MsgBox.ShowError("Nie można usunąć kontrahenta, ponieważ jest on powiązany z dokumentami: @1.", ListHelper.ToString(docs));
                }
                else
                {
                    MsgBox.ShowError("Nie można usunąć kontrahenta, ze względu na zależności w bazie. np. kontrahent jest używany na dokumentach magazynowych. Szczegóły błędu: @1", db.LastError);
                }
            }
        }

        private void gtcCustomers_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            if (this.MdiParent is frmMain)
            {
                frmAccountsHistory frm = new frmAccountsHistory(e.SelectedRowID);
                ((frmMain)this.MdiParent).OtworzFormeElementowMagazynowych(frm);
            }
        }

        /// <summary>
        /// Builds a label query that matches the grid's current sort order and holds only the
        /// selected contractors.
        /// </summary>
        private void btnLabels_Click(object sender, EventArgs e)
        {
            //SELEKTOR DO WYDRUKU ETYKIET NA PODSTAWIE AKTUALNEGO WIDOKU LISTY KONTRAHENTÓW
            string SelectQuery = db.R("Szablony.2.Kontrahenci.sql");
            // The language is inserted as a quoted literal, because this query string goes
            // straight to the label form with no SqlParameters.
            SelectQuery = SelectQuery.Replace("@Lang", "'" + T.Language + "'");
            SelectQuery = db.InjectOrderBy(SelectQuery, this.dgcCustomers.SortedColumn, this.dgcCustomers.SortAscending);

            int ile = 0;
            foreach (object row_id in this.dgcCustomers.GetSelectedRowsIDs())
            {
                if (row_id is int)
                {
                    // Each ID is added in front of the placeholder with a leading comma. For
                    // selected IDs 5 and 9 the text becomes ",5,9@WHERE_ID", and the line after
                    // the loop removes the placeholder, leaving ",5,9".
                    SelectQuery = SelectQuery.Replace("@WHERE_ID", "," + ((int)row_id).ToString() + "@WHERE_ID");
                    ile++;
                }
            }
            SelectQuery = SelectQuery.Replace("@WHERE_ID", "");

            // The counter includes only int IDs, so a selection with no int IDs counts as empty.
            if (ile > 0)
            {
                using (frmWydrukEtykiet frm = new frmWydrukEtykiet((int)ZebraDAO.ESourceType.Contractor, SelectQuery, T.R("Wydruk etykiet dla wybranych kontrahentów")))
                {
                    frm.ShowDialog();
                }

            }
            else
            {
                MsgBox.ShowInfo("Zaznacz kontrahentów dla których chcesz wydrukować etykiety");
            }

        }

        /// <summary>
        /// Skipped until Load has bound the grid. A resize can fire before that.
        /// </summary>
        private void frmCustomers_Resize(object sender, System.EventArgs e)
        {
            if (dgcCustomers.IsBinded)
            {
                this.dgcCustomers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// The handler is removed through a new delegate for the same method, which detaches the
        /// subscription made in the constructor. Any exception during removal is ignored, so
        /// closing always continues to the toolbar disposal.
        /// </summary>
        private void frmCustomers_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Magazyny.ZmodyfikowanoDaneKontrahentowEvent -= new Magazyny.ZmodyfikowanoDaneKontrahentowDelegate(Magazyny_ZmodyfikowanoDaneKontrahentowEvent);
            }
            catch
            {
            }

            if (gtcCustomers != null && !gtcCustomers.IsDisposed)
            {
                gtcCustomers.Dispose();
            }
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so Reload reads the new toggle state.
        /// The same holds for the other two toggles.
        /// </summary>
        private void tsbCustomers_Click(object sender, EventArgs e)
        {
            Reload();
        }

        private void tsbEmployees_Click(object sender, EventArgs e)
        {
            Reload();
        }

        private void tsbSuppliers_Click(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Handles the items built by PrepareToolStrip. Their Tag must be a DocumentType, or
        /// nothing happens.
        /// </summary>
        private void newDocumentSubItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }

            try
            {
                object tag = (sender as ToolStripMenuItem).Tag;

                if (tag is DocumentType)
                {
                    DocumentType type = tag as DocumentType;
                    int contractorId = this.dgcCustomers.GetSelectedRowID();
                    // -1 means that no row is selected.
                    if (contractorId == -1)
                    {
                        return;
                    }

                    int docId = magazyn.Logika.Helpers.DocHlpr.CreateDocumentForAccount(type.Type, contractorId);
                    // -1 means that no document was created. DeleteIfCancel is passed, so
                    // cancelling the opened document deletes it again.
                    if (docId != -1)
                    {
                        Program.g_FormaGlowna.OtworzDokument(docId, type.Type, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                return;
            }
        }

        /// <summary>
        /// New parameters change which rows exist, so the grid goes back to the first page instead
        /// of keeping the current one.
        /// </summary>
        private void Reload()
        {
            if (!dgcCustomers.IsBinded)
            {
                return;
            }

            dgcCustomers.SqlParameters = new SqlParameter[] { new SqlParameter("@Odbiorca", this.tsbCustomers.Checked),
                new SqlParameter("@Dostawca", this.tsbSuppliers.Checked),
                new SqlParameter("@Pracownik", this.tsbEmployees.Checked), new SqlParameter("@Lang", T.Language) };

            dgcCustomers.ReloadData(ReloadDataType.LoadFirstPage);
        }

        private void frmAccounts_RefreshView(object sender, EventArgs e)
        {
            Reload();
        }

        private void btnCreateDocument_DropDownOpening(object sender, EventArgs e)
        {
            PrepareToolStrip();
        }

        /// <summary>
        /// The items are cleared first, so the menu never keeps entries from an earlier selection.
        /// With no selection it stays empty.
        /// </summary>
        private void PrepareToolStrip()
        {
            this.btnCreateDocument.DropDownItems.Clear();

            int contractorId = this.dgcCustomers.GetSelectedRowID();
            if (contractorId == -1)
            {
                return;
            }

            Contractor cont = ContractorDAO.Instance.GetContractor(contractorId);
            DocHlpr.FillCreateDocumentDropDownMenuForAccount(this.btnCreateDocument, new DocHlpr.MenuItemClickedDelegate(newDocumentSubItem_Click), cont);
        }

        /// <summary>
        /// Joining needs at least two selected IDs.
        /// </summary>
        private void btnJoinAccounts_Click(object sender, EventArgs e)
        {
            List<int> ids = this.dgcCustomers.GetSelectedRowsIDsInt();
            if (ids.Count < 2)
            {
                return;
            }

            InvoiceDAO dao = new InvoiceDAO();
            List<string> invoice_numbers = dao.FindInvoiceNumbersForAccounts(ids);
            // The invoice warning is shown before the archive check. A user can confirm the
            // warning and still be stopped by one archived contractor.
            if (invoice_numbers.Count > 0)
            {
                if (MsgBox.ShowQuestion("Połączenie zaznaczonych kontrahentów może spowodować zmiany na niektórych fakturach: @1 \n Czy na pewno chcesz kontynuować?", ListHelper.ToString(invoice_numbers, ",")) != DialogResult.Yes)
                {
                    return;
                }
            }

            foreach (int id in ids)
            {
                if (ContractorDAO.Instance.IsArchive(id))
                {
                    MsgBox.ShowWarning("Łączyć można tylko niearchiwalnych kontrahentów.");
                    return;
                }
            }

            frmJoinAccounts frm = new frmJoinAccounts(ids);
            // After a successful join, the grid selects the target account returned by the dialog.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.dgcCustomers.SelectRowWithID(frm.DstAccount);
            }
        }

        private void btnAccountChange_Click(object sender, EventArgs e)
        {
            if (!dgcCustomers.IsBinded)
            {
                return;
            }

            // The wizard gets every row ID the grid fetches, not only the selected rows or the
            // visible page. The grid reloads only when the wizard returns OK.
            frmUpdateAccountsWizard frm = new frmUpdateAccountsWizard(dgcCustomers.FetchAllRowsIDs());
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgcCustomers.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private GridToolbar.GridToolbarCtrl gtcCustomers;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgcCustomers;
        private ToolStripButton btnLabels;
        private ToolStripButton tsbSuppliers;
        private ToolStripButton tsbCustomers;
        private ToolStripButton tsbEmployees;
        private ToolStripDropDownButton btnCreateDocument;
        private ToolStripButton btnJoinAccounts;
        private ToolStripButton btnAccountChange;

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccounts));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.dgcCustomers = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtcCustomers = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnLabels = new System.Windows.Forms.ToolStripButton();
            this.tsbSuppliers = new System.Windows.Forms.ToolStripButton();
            this.tsbCustomers = new System.Windows.Forms.ToolStripButton();
            this.tsbEmployees = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocument = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnJoinAccounts = new System.Windows.Forms.ToolStripButton();
            this.btnAccountChange = new System.Windows.Forms.ToolStripButton();
            this.gtcCustomers.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgcCustomers
            // 
            this.dgcCustomers.AllowDescriptionRows = false;
            this.dgcCustomers.AllowUpDownItemsOrdering = false;
            this.dgcCustomers.AutoLinkItemAndAccountColumns = true;
            this.dgcCustomers.BackColor = System.Drawing.SystemColors.Window;
            this.dgcCustomers.BlockDataReloading = false;
            this.dgcCustomers.BlockRowManipulation = false;
            this.dgcCustomers.BlockSaveSettings = false;
            this.dgcCustomers.BoldColumn = null;
            this.dgcCustomers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcCustomers.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcCustomers.ColumnsToHide")));
            this.dgcCustomers.ConnectionString = null;
            this.dgcCustomers.DescRowNrColumn = null;
            this.dgcCustomers.DescRowsNullColumn = null;
            this.dgcCustomers.DescRowTextColumn = null;
            this.dgcCustomers.DescRowTextMaxLength = 100;
            this.dgcCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcCustomers.FiltersTable = "Filters";
            this.dgcCustomers.GridSettingsTable = "GridSettings";
            this.dgcCustomers.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcCustomers.HeavyColumns")));
            this.dgcCustomers.HiddenColumnsThreshold = 10;
            this.dgcCustomers.IsBinded = false;
            this.dgcCustomers.IsWarehouseIndependent = false;
            this.dgcCustomers.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcCustomers.LinkAccountNameColumn = "Kontrahent";
            this.dgcCustomers.LinkItemIdColumn = "IDTowaru";
            this.dgcCustomers.LinkItemNameColumn = "Nazwa";
            this.dgcCustomers.Location = new System.Drawing.Point(0, 25);
            this.dgcCustomers.MultiSelect = true;
            this.dgcCustomers.Name = "dgcCustomers";
            this.dgcCustomers.NoLock = false;
            this.dgcCustomers.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcCustomers.NoSelectionAtFirstLoad = false;
            this.dgcCustomers.PagingMode = true;
            this.dgcCustomers.PagingModeSwithingEnabled = true;
            this.dgcCustomers.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcCustomers.Session = session1;
            this.dgcCustomers.SettingsLoaded = false;
            this.dgcCustomers.ShowCloseButton = false;
            this.dgcCustomers.Size = new System.Drawing.Size(992, 448);
            this.dgcCustomers.SortAscending = true;
            this.dgcCustomers.SortedColumn = null;
            this.dgcCustomers.SqlParameters = null;
            this.dgcCustomers.SqlQuery = null;
            this.dgcCustomers.TabIndex = 1;
            // 
            // gtcCustomers
            // 
            this.gtcCustomers.BtnAddRowName = "&Dodaj";
            this.gtcCustomers.BtnDeleteRowRowName = "&Usuń";
            this.gtcCustomers.BtnEditRowName = "&Edytuj";
            this.gtcCustomers.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtcCustomers.BtnHistoryName = "&Historia";
            this.gtcCustomers.BtnOpenName = "&Otwórz";
            this.gtcCustomers.BtnPrintName = "D&rukuj";
            this.gtcCustomers.ClipboardSupport = false;
            this.gtcCustomers.DeleteRowDelegateMethod = null;
            this.gtcCustomers.DynamicGrid = this.dgcCustomers;
            this.gtcCustomers.EditOnDblClick = true;
            this.gtcCustomers.IsPermissionsDesignMode = false;
            this.gtcCustomers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLabels,
            this.tsbSuppliers,
            this.tsbCustomers,
            this.tsbEmployees,
            this.btnCreateDocument,
            this.btnAccountChange,
            this.btnJoinAccounts});
            this.gtcCustomers.Location = new System.Drawing.Point(0, 0);
            this.gtcCustomers.Name = "gtcCustomers";
            this.gtcCustomers.ShowBtnAddRow = true;
            this.gtcCustomers.ShowBtnDeleteRow = true;
            this.gtcCustomers.ShowBtnDropDownPrint = false;
            this.gtcCustomers.ShowBtnEditRow = true;
            this.gtcCustomers.ShowBtnExportToExcel = true;
            this.gtcCustomers.ShowBtnHistory = true;
            this.gtcCustomers.ShowBtnOpen = false;
            this.gtcCustomers.ShowBtnPrint = true;
            this.gtcCustomers.Size = new System.Drawing.Size(992, 25);
            this.gtcCustomers.TabIndex = 0;
            this.gtcCustomers.Text = "gridToolbarCtrl1";
            this.gtcCustomers.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcCustomers_BtnHistoryClicked);
            this.gtcCustomers.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcCustomers_BtnDeleteRowClicked);
            this.gtcCustomers.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcCustomers_BtnEditRowClicked);
            this.gtcCustomers.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcCustomers_BtnAddRowClicked);
            // 
            // btnLabels
            // 
            this.btnLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLabels.Name = "btnLabels";
            this.btnLabels.Size = new System.Drawing.Size(68, 22);
            this.btnLabels.Text = "Etykiety";
            this.btnLabels.Click += new System.EventHandler(this.btnLabels_Click);
            // 
            // tsbSuppliers
            // 
            this.tsbSuppliers.Checked = true;
            this.tsbSuppliers.CheckOnClick = true;
            this.tsbSuppliers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbSuppliers.Image = global::magazyn.Properties.Resources.MenuDostawcy;
            this.tsbSuppliers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSuppliers.Name = "tsbSuppliers";
            this.tsbSuppliers.Size = new System.Drawing.Size(78, 22);
            this.tsbSuppliers.Text = "Dostawcy";
            this.tsbSuppliers.Click += new System.EventHandler(this.tsbSuppliers_Click);
            // 
            // tsbCustomers
            // 
            this.tsbCustomers.Checked = true;
            this.tsbCustomers.CheckOnClick = true;
            this.tsbCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbCustomers.Image = global::magazyn.Properties.Resources.MenuOdbiorcy;
            this.tsbCustomers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCustomers.Name = "tsbCustomers";
            this.tsbCustomers.Size = new System.Drawing.Size(76, 22);
            this.tsbCustomers.Text = "Odbiorcy";
            this.tsbCustomers.Click += new System.EventHandler(this.tsbCustomers_Click);
            // 
            // tsbEmployees
            // 
            this.tsbEmployees.Checked = true;
            this.tsbEmployees.CheckOnClick = true;
            this.tsbEmployees.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbEmployees.Image = global::magazyn.Properties.Resources.MenuPracownicy;
            this.tsbEmployees.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEmployees.Name = "tsbEmployees";
            this.tsbEmployees.Size = new System.Drawing.Size(88, 22);
            this.tsbEmployees.Text = "Pracownicy";
            this.tsbEmployees.Click += new System.EventHandler(this.tsbEmployees_Click);
            // 
            // btnCreateDocument
            // 
            this.btnCreateDocument.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocument.Name = "btnCreateDocument";
            this.btnCreateDocument.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocument.Text = "Utwórz dokument";
            this.btnCreateDocument.DropDownOpening += new System.EventHandler(this.btnCreateDocument_DropDownOpening);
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
            // btnAccountChange
            // 
            this.btnAccountChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnAccountChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccountChange.Name = "btnAccountChange";
            this.btnAccountChange.Size = new System.Drawing.Size(67, 22);
            this.btnAccountChange.Text = "Zmiana";
            this.btnAccountChange.Click += new System.EventHandler(this.btnAccountChange_Click);
            // 
            // frmAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 473);
            this.Controls.Add(this.dgcCustomers);
            this.Controls.Add(this.gtcCustomers);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAccounts";
            this.Text = "Kartoteka Kontrahentów";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmAccounts_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomers_FormClosed);
            this.Load += new System.EventHandler(this.frmAccounts_Load);
            this.Resize += new System.EventHandler(this.frmCustomers_Resize);
            this.gtcCustomers.ResumeLayout(false);
            this.gtcCustomers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
