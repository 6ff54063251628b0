/*
 * Lists the invoices of one invoice type for the current warehouse in a paged grid, and lets the
 * user add, edit and delete them, or, in select mode, pick exactly one and return its ID.
 * Construct checks the type, creates the DAO, binds the grid from an SQL file and sets up the
 * toolbar filters. The form listens to the global movement-data-modified event to reload the grid
 * and unsubscribes in FormClosed. Callers in select mode read SelectedID after the dialog returns
 * OK.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.DynamicGrid.UI.Controls;
using System;
using magazyn.GridToolbar.UI;
using magazyn.Commons.Events;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Documents
{
    public partial class frmInvoices : SelvaRioForm
    {
        /// <summary>
        /// Cast to InvoiceDAO from the factory result; here it is used only to delete documents.
        /// </summary>
        private InvoiceDAO m_dao;

        private RodzajRuchowMagazynowych m_documentType;
        public RodzajRuchowMagazynowych DocumentType
        {
            get { return m_documentType; }
        }

        private DocumentTemplate m_documentTemplate;
        public DocumentTemplate DocumentTemplate
        {
            get { return m_documentTemplate; }
        }

        private bool m_selectMode;
        public bool SelectMode
        {
            get { return m_selectMode; }
            set { m_selectMode = value; }
        }
        
        /// <summary>
        /// Stays -1 unless select mode closes with exactly one row selected.
        /// </summary>
        private int m_selectedID = -1;
        public int SelectedID
        {
            get { return m_selectedID; }
            set { m_selectedID = value; }
        }

        public frmInvoices(RodzajRuchowMagazynowych documentType)
        {
            Construct(documentType, false);
        }

        public frmInvoices(RodzajRuchowMagazynowych documentType, bool selectMode)
        {
            Construct(documentType, selectMode);
        }

        /// <summary>
        /// Shared by both constructors. A non-invoice type throws ArgumentException before any
        /// field is set or any control is created. InitializeComponent must run before the grid and
        /// toolbar are touched, because it creates them.
        /// </summary>
        private void Construct(RodzajRuchowMagazynowych documentType, bool selectMode)
        {
            if (!DocumentHelper.IsInvoiceType(documentType))
            {
                throw new ArgumentException("document type not invoice: " + documentType);
            }
            if (selectMode)
            {
                // A chooser dialog ignores the saved window size and position and opens centred on
                // its parent.
                this.SizePersistenceFlags = SPF_IGNORE_ALL;
                this.StartPosition = FormStartPosition.CenterParent;
            }

            m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(documentType);
            m_selectMode = selectMode;
            m_documentType = documentType;
            // This template supplies the icon resource name, the window title and the database
            // name used for control visibility.
            m_documentTemplate = Magazyny.RuchyMagazynowe[documentType];

            InitializeComponent();
            T.Translate(this);
            this.Icon = (Icon)magazyn.Commons.Utils.ResourcesUtils.GetLocalizedObject(this.GetType().Assembly, "magazyn.Properties.Resources", Magazyny.RuchyMagazynowe[documentType].ShortName);
            this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");

            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

            dgDocuments.Session.KeyMode = SessionKeyModes.Predefined;
            // Adding the document type to the key stores grid settings separately for each invoice
            // type, instead of sharing the designer's default key.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(SessionKeyModes.Strong) + "_" + m_documentType.ToString();

            if(!Ustawienia.RodzajeTransportu)
            {
                dgDocuments.HideColumn("Rodzaj transportu");
                dgDocuments.HideColumn("Numer transportu");
            }

            dgDocuments.HideColumn("IDInvoice");
            // IDInvoice is the row key column, so the toolbar events report invoice IDs.
            // @InvoiceType and @WarehouseID limit rows to this type and to the current warehouse.
            dgDocuments.BindFromFile("Invoices.InvoicesDetailed.sql", "IDInvoice",
                new SqlParameter("@InvoiceType", m_documentType), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));

            gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
            gridToolbar.AddDateFilter(T.R("Data wystawienia") + ": ", "Data wystawienia");
            gridToolbar.AddDateFilter(T.R("Data sprzedaży") + ": ", "Data sprzedaży");
            gridToolbar.AddGroupedValuesFilter(T.R("Status") + ": ", "Status");
            gridToolbar.AddGroupedValuesFilter(T.R("Rodzaj płatności") + ": ", "Rodzaj płatności");

            // Runs before the type and select-mode branches below, so their hiding of toolbar
            // buttons takes precedence.
            WidocznoscKontrolek.UstawDlaObiektu(this, m_documentTemplate.DbName);

            // korekt FV nie dodajemy w tym miejscu
            if (m_documentType == RodzajRuchowMagazynowych.KorektaFaktury)
            {
                gridToolbar.ShowBtnAddRow = false;
            }

            // w trybie wyboru dokumentu odleca wyszystko
            if (SelectMode)
            {
                this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("wybierz dokument źródłowy");
                // The designer gives this button DialogResult Cancel; btnClose_Click overrides the
                // result in select mode.
                btnClose.Text = "OK";
                gridToolbar.ShowBtnAddRow = false;
                gridToolbar.ShowBtnDeleteRow = false;
                gridToolbar.ShowBtnEditRow = false;
            }
        }

        private void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            // The event is raised by a shared static source, so it can arrive after this form has
            // been disposed.
            if (!this.IsDisposed)
            {
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void frmDocuments_Load(object sender, EventArgs e)
        {
            // Only a grid that is already bound is reloaded, starting from the first page.
            if (dgDocuments.IsBinded)
            {
                dgDocuments.ReloadData(ReloadDataType.LoadFirstPage);
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            Program.g_FormaGlowna.OtworzFormeMDI(new frmInvoiceEdit(m_documentType, -1, true));
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // A negative SelectedRowID is ignored.
            if (e.SelectedRowID >= 0)
            {
                Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, m_documentType);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0)
            {
                return;
            }
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes)
            {
                // IDs that are not int are skipped. A failed delete shows db.LastError and the
                // loop goes on with the remaining IDs; stock data and the grid are refreshed once,
                // after all deletions.
                foreach (object id in e.SelectedRowsIDs)
                {
                    if (id is int)
                    {
                        if (!m_dao.DeleteDocument((int)id))
                        {
                            MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", new object[] { db.LastError });
                        }
                    }
                }

                Magazyny.OdswiezDaneTowarow(this);
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Zamyka okno lub zwraca ID zaznaczonego dokumentu, zależnie od tego czy jesteśmy w trybie wyboru dokumentu
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // In select mode, setting DialogResult to None keeps the form open. For example, with
            // zero or two rows selected the user gets a warning and stays in the list.
            if (SelectMode)
            {
                List<object> selectedIDs = dgDocuments.GetSelectedRowsIDs();
                if (selectedIDs.Count != 1)
                {
                    MsgBox.ShowWarning("Wybierz dokładnie jeden dokument");
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // The cast assumes the grid's row IDs are int.
                SelectedID = (int)selectedIDs[0];
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.Close();
            }
        }

        private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any exception thrown while unsubscribing is swallowed, so closing still goes on
                // to dispose the toolbar.
                Magazyny.ZmodyfikowanoDaneRuchowEvent -= new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);
            }
            catch
            {
            }

            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        private void dgDocuments_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            // Grid exceptions are passed on to the base form's handler.
            OnSelvaRioException(sender, e);
        }

        private void frmInvoices_RefreshView(object sender, EventArgs e)
        {
            // Keeps the current page and selection, and only if the grid is bound.
            if (dgDocuments.IsBinded)
            {
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }
    }
}
