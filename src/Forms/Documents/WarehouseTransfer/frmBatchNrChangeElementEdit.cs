/*
 * Edits an element of a document that changes the batch number of goods without moving them,
 * because source and destination warehouse both resolve to the current warehouse. At construction
 * the inherited transfer form is reshaped: the warehouse and location pickers are hidden, and a
 * batch-number text box is put where the location picker was. The overrides give the base form the
 * new batch number from that box and a destination location taken from the deliveries, which must
 * all share one location. An optional button opens the batch's dedicated columns.
 */
using magazyn.Commons;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public class frmBatchNrChangeElementEdit : frmEdycjaElementuPrzesunieciaMM
    {

        #region kontrolki

        private TextBox txtBatchNr;
        private Button btnBatchDedCols;

        #endregion

        #region właściwości

        /// <summary>
        /// Both ends are the current warehouse, so the element stays where it is and only its batch
        /// number changes.
        /// </summary>
        protected override int SrcWarehouseID { get { return Magazyny.AktualnyMagazyn.Id; } }
        protected override int DstWarehouseID { get { return Magazyny.AktualnyMagazyn.Id; } }

        #endregion

        #region konstruktory

        public frmBatchNrChangeElementEdit(DocumentType rodzajRuchu, int idRuchuMagazynowego)
            : base(rodzajRuchu, idRuchuMagazynowego)
        {
            Construct();
        }

        public frmBatchNrChangeElementEdit(DocumentType rodzajRuchu, int idRuchuMagazynowego, int idElementuRuchuMagazynowego)
            : base(rodzajRuchu, idRuchuMagazynowego, idElementuRuchuMagazynowego)
        {
            Construct();
        }

        #endregion

        #region inicjalizacja

        private void Construct()
        {
            this.Load += frmBatchNrChangeElementEdit_Load;

            lblZMagazynu.Visible = lblDoMagazynu.Visible = false;
            lormenexSrcWarehouse.Visible = lormenexDstWarehouse.Visible = false;
            lormenexLocation.Visible = btnAddLocation.Visible = false;

            // diffHeight is the gap between the source-warehouse row and the location row. Moving
            // the lower controls up by it closes the space left by the hidden warehouse rows. For
            // example, tops of 20 and 74 give 54, so the location label moves from 74 to 20 and
            // the group box shrinks by 54.
            int diffHeight = lormenexLocation.Top - lormenexSrcWarehouse.Top;
            lblLocation.Top -= diffHeight;
            lormenexLocation.Top -= diffHeight;
            btnAddLocation.Top -= diffHeight;
            lblUwagi.Top -= diffHeight;
            txtUwagi.Top -= diffHeight;
            groupBox1.Height -= diffHeight;
            groupBox1.Text = "";

            // The location label stays visible and now labels the new batch number. Its text box
            // takes over the hidden picker's position, size and tab order.
            lblLocation.Text = T.R("Nowy nr serii");
            lblLocation.Visible = true;
            txtBatchNr = new TextBox();
            txtBatchNr.Location = lormenexLocation.Location;
            txtBatchNr.Size = lormenexLocation.Size;
            txtBatchNr.TabIndex = lormenexLocation.TabIndex;
            txtBatchNr.Tag = "NumerSerii";
            groupBox1.Controls.Add(txtBatchNr);

            // The button is created only when dedicated columns exist for BatchNumbersDC;
            // otherwise btnBatchDedCols stays null.
            if (DedicatedColumnsDAO.Instance.ExistForTable("BatchNumbersDC"))
            {
                btnBatchDedCols = new Button();
                btnBatchDedCols.Click += BtnBatchDedCols_Click;
                btnBatchDedCols.Location = btnAddLocation.Location;
                btnBatchDedCols.Size = btnAddLocation.Size;
                btnBatchDedCols.TabIndex = btnAddLocation.TabIndex;
                btnBatchDedCols.Text = "...";
                groupBox1.Controls.Add(btnBatchDedCols);
            }
        }

        private void BtnBatchDedCols_Click(object sender, EventArgs e)
        {
            // A new element is validated and saved first so that it has a stored ID. If validation
            // or saving fails or throws, the dialog is not opened.
            if (m_czyNowy)
            {
                try
                {
                    List<int> insertedIDs, updatedIDs;
                    if (!SprawdzPoprawnoscKontrolek() || !ZapisDoBazy(out insertedIDs, out updatedIDs))
                        return;
                }
                catch (LMException ex)
                {
                    MsgBox.ShowWarning("Błąd: @1", ex.Message);
                    return;
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                    return;
                }
            }
            frmBatchNumbersDedCols frm = new frmBatchNumbersDedCols(m_idElementDodatni, txtBatchNr.Text);
            frm.ShowDialog(this);
        }

        #endregion

        #region zdarzenia kontrolek

        private void frmBatchNrChangeElementEdit_Load(object sender, EventArgs e)
        {
            // Only an existing element has a stored batch number to show; for a new one the box
            // starts empty.
            if (!m_czyNowy)
                txtBatchNr.Text = m_dao.GetBatchNumber(m_idElementDodatni);
        }

        #endregion

        #region metody

        protected override String GetBatchNr(List<Delivery> deliveries)
        {
            return txtBatchNr.Text;
        }

        protected override int GetDstLocation(List<Delivery> deliveries)
        {
            // -1 is returned when warehouse locations are turned off. -2 marks that no location
            // has been seen yet, and it is also the result when every delivery has a zero amount.
            if (!Ustawienia.WarehouseLocations)
                return -1;
            int locationID = -2;
            foreach (Delivery delivery in deliveries)
            {
                if (delivery.Amount == 0) //Gdy w dostawie brak ilości - wszystkie RW lub PW na 0. Nie ma się czym przejmować.
                    continue;
                int delLocationID = m_dao.GetElementLocationID(delivery.Id);
                // All deliveries with an amount must share one location: locations 5 and 5 give 5,
                // while 5 and 7 throw.
                if (locationID != -2 && locationID != delLocationID)
                    throw new LMLogicException(T.R("Próba zmiany numeru serii dla towarów z różnych lokalizacji."));
                locationID = delLocationID;
            }
            return locationID;
        }

        protected override void OdswiezDaneTowarow()
        {
            // The article list is reloaded from the SQL file, filtered by the current warehouse
            // and the document date.
            lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveMM.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Date", m_documentDate));
        }

        #endregion
    }
}
