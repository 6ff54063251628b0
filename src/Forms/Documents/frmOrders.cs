/*
 * Lists order documents of one document type for the current warehouse in a paged grid, and lets
 * the user add, edit and delete them from the toolbar. The constructor checks the type, gets an
 * OrderDAO for it and binds the grid to a SQL file chosen by Ustawienia.UseVat, passing the type
 * and the current warehouse ID as parameters. The grid reloads when
 * Magazyny_ZmodyfikowanoDaneRuchowEvent fires, when RefreshView is raised and after deletions. The
 * handler is registered in the constructor and removed in FormClosed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Model.Documents;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using System.Data.SqlClient;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;

namespace magazyn.Forms.Documents
{
    public partial class frmOrders : SelvaRioForm
    {
        private OrderDAO m_dao;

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

        /// <summary>
        /// Throws ArgumentException before any field is set when DocumentHelper.IsOrderType rejects
        /// the type.
        /// </summary>
        public frmOrders(RodzajRuchowMagazynowych documentType)
            : base()
        {
            if (!DocumentHelper.IsOrderType(documentType))
                throw new ArgumentException("document type not order: " + documentType);

            // The cast throws InvalidCastException if the factory returns anything other than an
            // OrderDAO.
            m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(documentType);
            m_documentType = documentType;
            m_documentTemplate = Magazyny.RuchyMagazynowe[documentType];
            InitializeComponent();
            T.Translate(this);
            this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");

            this.Icon = (Icon)ResourcesUtils.GetLocalizedObject(this.GetType().Assembly, "magazyn.Properties.Resources", Magazyny.RuchyMagazynowe[documentType].ShortName);

            //rejestruje zdarzenie odpowiedzialne  za odświeżanie danych na formatce 
            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

            dgDocuments.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
            //dzięki temu sprzężeniu zawsze zachowamy ustawienia siatki dla danego rodzaju dokumentu ale będziemy dzielić te ustawienia z innymi dokumentami 
            //tego samego rodzaju
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToString();
            // IDOrder stays the row ID column passed to BindFromFile below; it is only hidden from
            // view.
            dgDocuments.HideColumn("IDOrder");


            string dbSourceName = "Orders.OrdersDetailed.sql";
            if (Ustawienia.UseVat)
            {
                dbSourceName = "Orders.OrdersDetailedVat.sql";
            }
            // Columns are hidden before binding, so the transport columns never appear when the
            // setting is off.
            if (!Ustawienia.RodzajeTransportu)
            {
                dgDocuments.HideColumn("Rodzaj transportu");
                dgDocuments.HideColumn("Numer transportu");
            }
            // The warehouse ID is read once here, so the grid keeps the warehouse that was current
            // when the form opened.
            dgDocuments.BindFromFile(dbSourceName, "IDOrder", new SqlParameter("@OrderType", m_documentType), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));

            gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
            // Labels are translated, but the second argument is the grid column name and must
            // match the query's column exactly.
            gridToolbar.AddDateFilter(T.R("Data dokumentu") + ": ", "Data dokumentu");
            gridToolbar.AddGroupedValuesFilter(T.R("Status") + ": ", "Status");

            WidocznoscKontrolek.UstawDlaObiektu(this, m_documentTemplate.DbName);
        }

        void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            // The check skips reloading a disposed grid if the event fires after disposal.
            if (!this.IsDisposed)
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        #region basic events

        private void frmDocuments_Load(object sender, EventArgs e)
        {
            // Nothing is loaded if binding in the constructor did not succeed.
            if (dgDocuments.IsBinded)
                dgDocuments.ReloadData(ReloadDataType.LoadFirstPage);
        }

        #endregion

        #region grid toolbar events

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            Program.g_FormaGlowna.OtworzFormeMDI(new frmOrderEdit(m_documentType));
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // A negative SelectedRowID means no row is selected, so nothing opens.
            if (e.SelectedRowID >= 0)
                Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, m_documentType);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Returns before the confirmation dialog when nothing is selected.
            if (e.SelectedRowsIDs.Count == 0)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (object item in e.SelectedRowsIDs)
                {
                    // IDs that are not int are skipped silently. Each failed delete shows its own
                    // error with db.LastError, and the loop goes on with the remaining IDs.
                    if (item is int)
                        if (!m_dao.DeleteDocument((int)item))
                            MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
                }

                // Runs once after the loop, even if some deletes failed.
                Magazyny.OdswiezDaneTowarow(this);
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        #endregion

        #region buttons

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
        {
            // -= with a new delegate removes the earlier one because delegates compare equal by
            // target and method. Any exception from removal is ignored.
            try { Magazyny.ZmodyfikowanoDaneRuchowEvent -= new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent); }
            catch { }
            if (gridToolbar != null && !gridToolbar.IsDisposed) gridToolbar.Dispose();
        }

        private void dgDocuments_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Hands grid errors to the base form's handling.
            OnSelvaRioException(sender, e);
        }

        private void frmOrders_RefreshView(object sender, EventArgs e)
        {
            if (dgDocuments.IsBinded)
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }
    }
}
