/*
 * Lists the documents of one rental RRM type for the current warehouse in a dynamic grid. From the
 * grid the user can add, open, delete or export them to PDF, or, in select mode, pick documents
 * whose IDs the caller reads back. The constructor validates the type, builds the DAO and
 * template, subscribes to the static movement-data event and sets up the toolbar filters; Load
 * then binds the grid to an SQL file. The event, deletions and RefreshView all reload the grid
 * while keeping the current page and selection, and FormClosed removes the event subscription.
 */
namespace magazyn.Forms.Documents.RentalDocuments {
    public class frmRentalDocuments : magazyn.Forms.Base.SelvaRioDocumentsForm {
        /// <summary>
        /// Only read in Load, where true makes Load return before any column hiding or grid
        /// binding.
        /// </summary>
        private bool m_selectedList;
        private magazyn.Logika.DAO.Documents.RentalDocDAO m_dao;
        private magazyn.Logika.Model.Documents.DocumentType m_documentTemplate;
        /// <summary>
        /// Fixed by the constructor; it hides add, edit and delete, disables PDF, and makes OK or a
        /// double-click return the selected IDs.
        /// </summary>
        private bool m_selectMode;
        /// <summary>
        /// Filled only by btnClose_Click in select mode, so it stays null until a selection is
        /// confirmed.
        /// </summary>
        private System.Collections.Generic.List<int> m_selectedDocuments;
        private RRM m_notRelatedTo;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnPDF;
        public magazyn.Logika.Model.Documents.DocumentType DocumentTemplate {
            get {
                return m_documentTemplate;
            }
        }
        public System.Collections.Generic.List<int> SelectedDocuments {
            get {
                return m_selectedDocuments;
            }
        }
        public RRM NotRelatedTo {
            get {
                return m_notRelatedTo;
            }
            set {
                m_notRelatedTo = value;
            }
        }
        public frmRentalDocuments(RRM documentType) :
                this(documentType, false) {
        }
        /// <summary>
        /// Select mode is stored before the type check, but the check still runs before the DAO,
        /// the template or the event subscription exist, so a non-rental type throws without
        /// leaving a handler attached.
        /// </summary>
        public frmRentalDocuments(RRM documentType, bool selectMode) {
            m_selectMode = selectMode;
            if (selectMode) {
                // A picker dialog ignores stored size and position and opens centred over its
                // caller.
                this.SizePersistenceFlags = SPF_IGNORE_ALL;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            }
            if (!Logika.Helpers.DocHlpr.IsRentalType(documentType)) {
                throw new System.ArgumentException("document type not rental type: " + documentType);
            }
            // The cast relies on the factory returning a RentalDocDAO for every type that passed
            // IsRentalType.
            m_dao = ((magazyn.Logika.DAO.Documents.RentalDocDAO)(magazyn.Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(documentType)));
            m_documentType = documentType;
            m_documentTemplate = magazyn.Logika.Managers.DocumentTypeManager.Instance[documentType];
            this.InitializeComponent();
            // Translation runs after InitializeComponent so the designer texts exist; the title
            // and close-button text set afterwards replace what it produced.
            T.Translate(this);
            this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");
            this.Icon = magazyn.Commons.Utils.ResourcesUtils.GetIconForDocumentType(documentType);
            btnClose.Text = T.R("OK");
            // The event is static, so this handler keeps the form reachable until
            // frmDocuments_FormClosed removes it.
            magazyn.Magazyny.ZmodyfikowanoDaneRuchowEvent += new magazyn.Magazyny.ZmodyfikowanoDaneRuchowDelegate(this.Magazyny_ZmodyfikowanoDaneRuchowEvent);
            dgDocuments.Session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Predefined;
            // The type is appended to the generated key so each rental type keeps its own saved
            // grid session.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(magazyn.DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();
            if (!magazyn.Ustawienia.CalculateRentalCosts) {
                dgDocuments.HideColumn("Wartość wypożyczenia");
            }
            gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
            gridToolbar.AddDateFilter(T.R("Data dokumentu") + ": ", "Data wystawienia");
            gridToolbar.AddGroupedValuesFilter(T.R("Status") + ": ", "Status");
            magazyn.WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);
        }
        /// <summary>
        /// The IsDisposed check keeps a late notification from reloading a grid that has already
        /// been disposed.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, magazyn.ZmodyfikowanoDaneRuchowEventArgs e) {
            if (!this.IsDisposed) {
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        private void frmDocuments_Load(object sender, System.EventArgs e) {
            if (m_selectedList) {
                return;
            }
            if (!magazyn.Ustawienia.GrupyKosztow) {
                dgDocuments.HideColumn("Grupa kosztów");
            }
            // The status filter added in the constructor still exists for this type, but the
            // Status column is hidden.
            if (m_documentType == RRM.ZwrotWypozyczenia) {
                dgDocuments.HideColumn("Status");
            }
            // IDRuchuMagazynowego is the key column, so every row ID read later from the grid is
            // one document ID. @IsNet is true only when prices are shown net.
            dgDocuments.BindFromFile(("RentalDocuments.RentalDocumentsDetailed.sql"), "IDRuchuMagazynowego", new System.Data.SqlClient.SqlParameter[] {
                        new System.Data.SqlClient.SqlParameter("@Type", m_documentType),
                        new System.Data.SqlClient.SqlParameter("@WarehouseID", magazyn.Magazyny.AktualnyMagazyn.Id),
                        new System.Data.SqlClient.SqlParameter("@IsNet", magazyn.Ustawienia.PricesMode == magazyn.PricesModes.Netto),
                        new System.Data.SqlClient.SqlParameter("@ShowUserDocsOnly", magazyn.Logika.DAO.PermissionsDAO.Instance.ShowUserDocsOnly),
                        magazyn.db.Par("@ShowNotRelatedOnly", NotRelatedTo != ((RRM)(null))),
                        magazyn.db.Par("@RelatedDocumentType", magazyn.Commons.Utils.SqlUtils.NullableObj(NotRelatedTo))});
            // The title and toolbar are changed after binding; a second Load with m_selectedList
            // set would skip this.
            if (m_selectMode) {
                this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("wybierz dokument") + ".";
                gridToolbar.ShowBtnAddRow = false;
                gridToolbar.ShowBtnEditRow = false;
                gridToolbar.ShowBtnDeleteRow = false;
                btnPDF.Enabled = false;
            }
        }
        /// <summary>
        /// The editor opens as an MDI child rather than a dialog, so the grid is refreshed later by
        /// the data-change event, not here.
        /// </summary>
        private void gridToolbar_BtnAddRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e) {
            Program.g_FormaGlowna.OtworzFormeMDI(new frmRentalDocEdit(m_documentType));
        }
        /// <summary>
        /// EditOnDblClick also routes double-clicks here, so select mode must return early and let
        /// dgDocuments_CellMouseDoubleClick act as OK instead.
        /// </summary>
        private void gridToolbar_BtnEditRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e) {
            if (m_selectMode) {
                return;
            }
            if (e.SelectedRowID >= 0) {
                Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, m_documentType);
            }
        }
        /// <summary>
        /// One confirmation covers the whole selection, then each ID is handled alone. Non-int IDs
        /// are skipped silently, and an LMException affects only its own document. For example,
        /// with three rows selected where the first is a rental that already has returns, that one
        /// gets a warning and the other two are still processed.
        /// </summary>
        private void gridToolbar_BtnDeleteRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e) {
            if (e.SelectedRowsIDs.Count == 0) {
                return;
            }
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == System.Windows.Forms.DialogResult.Yes) {
                foreach (object cellValue in e.SelectedRowsIDs) {
                    if (cellValue is int) {
                        int documentID = ((int)(cellValue));
                        try {
                            if ((m_documentType == RRM.Wypozyczenie) && m_dao.ExistReturnDocuments(documentID)) {
                                MsgBox.ShowWarning("Nie można usunąć dokumentu @1 gdyż istnieją powiązane z nim dokumenty zwrotów.", m_dao.GetNumber(documentID));
                                continue;
                            }
                            // A document with flow-related documents needs a second, per-document
                            // confirmation; any answer other than Yes skips only that document.
                            if ((m_dao.ExistRelatedDocuments(documentID, m_documentType, magazyn.Logika.Model.Documents.DocumentRelationTypes.FlowRelation) && (MsgBox.ShowQuestion("Uwaga: dokument @1 jest powiązany z dokumentami: @2. Czy na pewno chcesz go usunąć?", m_dao.GetNumber(documentID), magazyn.Logika.Helpers.ListHelper.ToString<string>(m_dao.GetRelatedDocumentNumbers(documentID, m_documentType, magazyn.Logika.Model.Documents.DocumentRelationTypes.FlowRelation))) != System.Windows.Forms.DialogResult.Yes))) {
                                continue;
                            }
                            // A false result is reported with the database layer's last error text
                            // rather than an exception.
                            if (!m_dao.DeleteDocument(((int)(cellValue)))) {
                                MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", magazyn.db.LastError);
                            }
                        }
                        catch (magazyn.Logika.Exceptions.LMException ex) {
                            MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
                        }
                    }
                }
                // Goods data and the grid are refreshed after any confirmed run, even if every
                // document was skipped.
                magazyn.Magazyny.OdswiezDaneTowarow(this);
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        /// <summary>
        /// The designer makes this button the form's CancelButton, so Escape runs this handler too.
        /// In select mode an empty selection warns and returns without calling Close; a non-empty
        /// one sets OK before closing.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e) {
            if (m_selectMode) {
                m_selectedDocuments = dgDocuments.GetSelectedRowsIDsInt();
                if (m_selectedDocuments.Count == 0) {
                    MsgBox.ShowWarning("Proszę wybrać przynajmniej jeden dokument.");
                    return;
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return;
            }
            this.Close();
        }
        /// <summary>
        /// Exceptions from removing the handler are ignored so that the toolbar is still disposed.
        /// </summary>
        private void frmDocuments_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            try {
                magazyn.Magazyny.ZmodyfikowanoDaneRuchowEvent -= new magazyn.Magazyny.ZmodyfikowanoDaneRuchowDelegate(this.Magazyny_ZmodyfikowanoDaneRuchowEvent);
            }
            catch {
            }
            if (gridToolbar != null && !gridToolbar.IsDisposed) {
                gridToolbar.Dispose();
            }
        }
        private void dgDocuments_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e) {
            OnSelvaRioException(sender, e);
        }
        /// <summary>
        /// An unbound grid is never reloaded. OnlyIfPaging reloads only while the grid pages its
        /// rows, and Force always reloads.
        /// </summary>
        private void frmRentalDocuments_RefreshView(object sender, magazyn.Forms.Base.RefreshViewEventArgs e) {
            if (!dgDocuments.IsBinded) {
                return;
            }
            if (((e.Mode == magazyn.Forms.Base.RefreshViewModes.OnlyIfPaging)
                        && dgDocuments.PagingMode)
                        || (e.Mode == magazyn.Forms.Base.RefreshViewModes.Force)) {
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
        /// <summary>
        /// IDs are passed as the grid returns them, as objects; nothing happens when no row is
        /// selected.
        /// </summary>
        private void btnPDF_Click(object sender, System.EventArgs e) {
            System.Collections.Generic.List<object> ids = dgDocuments.GetSelectedRowsIDs();
            if (ids.Count == 0) {
                return;
            }
            this.GeneratePDF(ids, m_documentType);
        }
        /// <summary>
        /// In select mode a double-click on any cell confirms the selection through btnClose's
        /// click logic, including the empty-selection warning.
        /// </summary>
        private void dgDocuments_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
            if (m_selectMode) {
                btnClose.PerformClick();
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The layout stacks three rows: an auto-height toolbar, a grid that fills the rest, and a
        /// 29-pixel panel holding the close button. The grid session key set here is replaced in
        /// the constructor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRentalDocuments));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            btnPDF = new System.Windows.Forms.ToolStripButton();
            panel = new System.Windows.Forms.Panel();
            btnClose = new System.Windows.Forms.Button();
            tableLayoutPanel.SuspendLayout();
            gridToolbar.SuspendLayout();
            panel.SuspendLayout();
            this.SuspendLayout();
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(gridToolbar, 0, 0);
            tableLayoutPanel.Controls.Add(dgDocuments, 0, 1);
            tableLayoutPanel.Controls.Add(panel, 0, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            tableLayoutPanel.Size = new System.Drawing.Size(650, 366);
            tableLayoutPanel.TabIndex = 0;
            gridToolbar.DynamicGrid = dgDocuments;
            gridToolbar.EditOnDblClick = true;
            gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        btnPDF});
            gridToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            gridToolbar.Location = new System.Drawing.Point(0, 0);
            gridToolbar.Name = "gridToolbar";
            gridToolbar.ShowBtnAddRow = true;
            gridToolbar.ShowBtnDeleteRow = true;
            gridToolbar.ShowBtnEditRow = true;
            gridToolbar.ShowBtnExportToExcel = true;
            gridToolbar.ShowBtnHistory = false;
            gridToolbar.ShowBtnOpen = false;
            gridToolbar.ShowBtnPrint = true;
            gridToolbar.Size = new System.Drawing.Size(650, 23);
            gridToolbar.TabIndex = 0;
            gridToolbar.Text = "gridToolbarCtrl1";
            gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(gridToolbar_BtnEditRowClicked);
            gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(gridToolbar_BtnDeleteRowClicked);
            gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(gridToolbar_BtnAddRowClicked);
            dgDocuments.AllowDescriptionRows = false;
            dgDocuments.AllowUpDownItemsOrdering = false;
            dgDocuments.BackColor = System.Drawing.SystemColors.Window;
            dgDocuments.BlockDataReloading = false;
            dgDocuments.BlockRowManipulation = false;
            dgDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dgDocuments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDocuments.ColumnsToHide")));
            dgDocuments.ConnectionString = null;
            dgDocuments.DescRowNrColumn = null;
            dgDocuments.DescRowsNullColumn = null;
            dgDocuments.DescRowTextColumn = null;
            dgDocuments.DescRowTextMaxLength = 100;
            dgDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            dgDocuments.FiltersTable = "Filters";
            dgDocuments.GridSettingsTable = "GridSettings";
            dgDocuments.HiddenColumnsThreshold = 10;
            dgDocuments.IsBinded = false;
            dgDocuments.IsWarehouseIndependent = false;
            dgDocuments.Location = new System.Drawing.Point(3, 26);
            dgDocuments.MultiSelect = true;
            dgDocuments.Name = "dgDocuments";
            dgDocuments.PagingMode = true;
            dgDocuments.PagingModeSwithingEnabled = true;
            dgDocuments.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            dgDocuments.Session = session1;
            dgDocuments.ShowCloseButton = false;
            dgDocuments.Size = new System.Drawing.Size(644, 308);
            dgDocuments.SortAscending = true;
            dgDocuments.SortedColumn = null;
            dgDocuments.SqlParameters = null;
            dgDocuments.SqlQuery = null;
            dgDocuments.TabIndex = 1;
            dgDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(dgDocuments_SelvaRioExceptionEventHandler);
            dgDocuments.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(dgDocuments_CellMouseDoubleClick);
            btnPDF.Image = global::magazyn.Properties.Resources.pdf;
            btnPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPDF.Name = "btnPDF";
            btnPDF.Size = new System.Drawing.Size(109, 20);
            btnPDF.Text = "Zapisz jako PDF";
            btnPDF.Click += new System.EventHandler(btnPDF_Click);
            panel.Controls.Add(btnClose);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(3, 340);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(644, 23);
            panel.TabIndex = 2;
            btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(569, 0);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 0;
            btnClose.Text = "Zamknij";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = btnClose;
            this.ClientSize = new System.Drawing.Size(650, 366);
            this.Controls.Add(tableLayoutPanel);
            this.Name = "frmRentalDocuments";
            this.Load += new System.EventHandler(this.frmDocuments_Load);
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmRentalDocuments_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocuments_FormClosed);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            gridToolbar.ResumeLayout(false);
            gridToolbar.PerformLayout();
            panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
