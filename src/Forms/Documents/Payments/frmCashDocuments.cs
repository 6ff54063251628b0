/*
 * Shows a paged grid of payment documents of one cash or bank type and lets the user add, edit,
 * delete, import and export them to PDF. Every constructor goes through Construct, which checks
 * the type, picks the DAO and type definition, builds and translates the controls, subscribes to
 * the movement-data event and gives the grid a per-type session key. frmDocuments_Load then binds
 * the grid query with the current warehouse, the type, an optional document ID list and the
 * user-only flag. The grid reloads on movement-data changes, forced or paging refreshes, resizes,
 * deletions and finished imports. On close the handler unsubscribes and stores the selected date
 * filter index for the next Load.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using System.Data.SqlClient;
using magazyn.Forms.Documents.Invoices;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Documents.Payments
{
    public partial class frmCashDocuments : SelvaRioDocumentsForm
    {
        public DocumentType DocumentTemplate { get { return m_documentTemplate; } }
        public int SelectedID { get { return m_selectedID; } set { m_selectedID = value; } }

        private CashDocDAO m_dao;
        private DocumentType m_documentTemplate;
        /// <summary>
        /// Window size at the last resize-triggered reload; it starts as Size.Empty, so the first
        /// size change after binding always reloads.
        /// </summary>
        private Size m_recentReloadSize = Size.Empty;
        private int m_selectedID = -1;

        public frmCashDocuments(RRM documentType)
            : base()
        {
            Construct(documentType, false);
        }

        public frmCashDocuments(RRM documentType, bool selectMode)
            : base()
        {
            Construct(documentType, selectMode);
        }

        /// <summary>
        /// Document IDs that restrict the list; Construct overwrites this with its ids argument, so
        /// it is null for the type-based constructors.
        /// </summary>
        private List<int> m_docList = new List<int>();
        /// <summary>
        /// Always lists RRM.BankWyda documents from the given IDs; the title is set after Construct
        /// because Construct writes its own Text, and adding and importing are hidden.
        /// </summary>
        public frmCashDocuments(string title, List<int> ids)
        {
            Construct(RRM.BankWyda, false, ids);
            this.Text = title;
            gridToolbar.ShowBtnAddRow = false;
            btnImport.Visible = false;
        }

        private void Construct(RRM documentType, bool selectMode)
        {
            Construct(documentType, selectMode, null);
        }

        private void Construct(RRM documentType, bool selectMode, List<int> ids)
        {
            // Rejects non-payment types before any control is built or any event is subscribed.
            if (!DocHlpr.IsPaymentType(documentType))
                throw new ArgumentException("document type not cash document: " + documentType);

            m_docList = ids;

            m_dao = (CashDocDAO)DocumentDAOFactory.CreateDAO(documentType);
            m_documentType = documentType;
            m_documentTemplate = DocumentTypeManager.Instance[documentType];

            // Runs after the DAO and template are set, and T.Translate needs the controls it
            // creates.
            InitializeComponent();
            T.Translate(this);

            this.Icon = ResourcesUtils.GetIconForDocumentType(documentType);

            this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");

            // Subscribes to a static event; frmDocuments_FormClosed removes it, and the handler
            // still checks IsDisposed in case it fires late.
            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

            // Aby dane nie wymieszały sie miedzy soba, generujemy losowy klucz w sesjach
            dgDocuments.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
            // The key has the form generated key + "_" + type name, so lists of different document
            // types keep separate grid session data.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToString();

            gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
            gridToolbar.AddDateFilter(T.R("Data") + ": ", "Data");

            //ograniczenia konteksotowe widoczności
            WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);
        }

        private void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            if (!this.IsDisposed)
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void frmDocuments_Load(object sender, EventArgs e)
        {
            // @IDS is replaced as text rather than bound as a parameter; with no list it becomes
            // "0" and @IsDocIdList is false.
            string sql = db.R("CashDocuments.Documents.sql");
            if (m_docList != null && m_docList.Count > 0)
                sql = sql.Replace("@IDS", ListHelper.ToString(m_docList));
            else
                sql = sql.Replace("@IDS", "0");

            // The grid only loads on open if a date filter index was saved for this type; -1 is
            // treated as none.
            int index = LoadSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "DateFilterIndex");
            bool loadData = (index != -1) ? true : false;

            // Binding with loadData false avoids an unfiltered query; the saved filter is applied
            // first and then the first page is loaded once.
            dgDocuments.Bind(sql, "IDCashDocument", loadData,
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DocType", m_documentType),
                db.Par("@IsDocIdList", (m_docList != null && m_docList.Count > 0)),
                new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));

            if (index != -1)
            {
                gridToolbar.SetDateFilterSelectedIndex("Data", index);
                dgDocuments.ReloadData(ReloadDataType.LoadFirstPage);
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Opens the invoice list as a picker over unpaid invoices; cancelling leaves invoiceID
            // at -1, and the edit form still opens with that value.
            frmInvoices f = new frmInvoices(RRM.Faktura, true, true);

            f.SearchQuery = db.R("Invoices.UnpaidInvoicesForAcc.sql");
            f.SearchQuerySqlParams.Add(new SqlParameter("@AccountID", DBNull.Value));
            f.SearchQuerySqlParams.Add(new SqlParameter("@CurrencyID", DBNull.Value));
            f.SearchQuerySqlParams.Add(new SqlParameter("@DefCurrID", Ustawienia.DefaultCurrency.ID));
            f.SearchQuerySqlParams.Add(new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id));
            f.Text = T.R("Wybór faktury źródłowej do ewidencji płatności");

            int invoiceID = -1;

            if (f.ShowDialog() == DialogResult.OK)
                invoiceID = f.SelectedID;

            // Bank documents take an array of invoice IDs, cash documents a single ID.
            if (DocHlpr.IsBankPaymentType(m_documentType))
                Program.g_FormaGlowna.OtworzFormeMDI(new frmBankDocEdit(m_documentType, new int[] { invoiceID }));
            else
                Program.g_FormaGlowna.OtworzFormeMDI(new frmCashDocEdit(m_documentType, invoiceID));
        }

        private void gridToolbar_BtnEditRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            // A negative ID means no row is selected, so nothing opens.
            if (e.SelectedRowID >= 0)
                Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, m_documentType);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0) return;
            try
            {
                if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes)
                {
                    // Non-int IDs are skipped; a failed delete reports db.LastError and the loop
                    // moves on, but an LMException stops the remaining deletions.
                    foreach (object id in e.SelectedRowsIDs)
                    {
                        if (id is int && !m_dao.DeleteDocument((int)id))
                        {
                            MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
                        }
                    }
                    // Goods data and the grid are refreshed once after the loop, not after each
                    // deletion.
                    Magazyny.OdswiezDaneTowarow(this);
                    dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            }
            catch (LMException ex)
            {
                MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Magazyny.ZmodyfikowanoDaneRuchowEvent -= new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);
            }
            catch { }

            // Only a real selection is stored, so closing with no filter keeps the previously
            // saved index.
            int index = gridToolbar.GetDateFilterSelectedIndex("Data");
            if (index != -1)
                SaveSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "DateFilterIndex", index);

            if ((gridToolbar != null) && (!gridToolbar.IsDisposed))
                gridToolbar.Dispose();
        }

        private void dgDocuments_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmCashDocuments_RefreshView(object sender, RefreshViewEventArgs e)
        {
            // Refresh requests before Bind are ignored; OnlyIfPaging reloads only while the grid
            // pages, Force always reloads.
            if (!dgDocuments.IsBinded)
                return;

            if ((e.Mode == RefreshViewModes.OnlyIfPaging && dgDocuments.PagingMode) ||
                (e.Mode == RefreshViewModes.Force))
            {
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            List<object> ids = dgDocuments.GetSelectedRowsIDs();
            if (ids.Count == 0)
                return;

            GeneratePDF(ids, m_documentType);
        }

        private void frmCashDocuments_SizeChanged(object sender, EventArgs e)
        {
            if (!dgDocuments.IsBinded)
                return;

            // Skips the reload when the size matches the last reload, e.g. going from 650x366 to
            // 800x600 reloads once, and further events at 800x600 do nothing.
            if (m_recentReloadSize == Size)
                return;

            dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            m_recentReloadSize = Size;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            frmPaymentDocImport f = new frmPaymentDocImport(m_documentType);
            f.ImportDoneEventHandler += new EventHandler<EventArgs>(frmPaymentDocImport_ImportDoneEventHandler);
            Program.g_FormaGlowna.OtworzFormeMDI(f);
        }

        private void frmPaymentDocImport_ImportDoneEventHandler(object sender, EventArgs e)
        {
            // After an import the selection is dropped, since new rows may shift what was
            // selected.
            dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }
    }
}
