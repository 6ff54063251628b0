using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Logika.Model;

namespace magazyn.Forms.Warehouses
{
    /// <summary>
    /// Wybór dostaw, z których zdjąć ilość importowanej pozycji wydania, gdy dostawy nie da się
    /// dobrać automatycznie. OK - wybrane dostawy (DeliveriesMap, Deliveries), Ignore - pomiń
    /// pozycję, Abort - przerwij import.
    /// </summary>
    public partial class frmSelectDeliveryForEmission : SelvaRioForm
    {
        private readonly ImportDataRow m_row;
        private readonly DateTime m_documentDate;
        private readonly int m_documentID;

        /// <summary>
        /// Delivery (IDElementuPZ) to the amount taken from it.
        /// </summary>
        public Dictionary<int, decimal> DeliveriesMap
        {
            get { return uxDeliveries.DeliveriesMap; }
        }

        public List<Delivery> Deliveries
        {
            get { return uxDeliveries.Deliveries; }
        }

        public frmSelectDeliveryForEmission(ImportDataRow row, DateTime documentDate, int documentID)
        {
            m_row = row;
            m_documentDate = documentDate;
            m_documentID = documentID;

            InitializeComponent();
            T.Translate(this);

            lblInfo.Text = Str.FormatMessage(T.R("Wybierz dostawy dla towaru @1, ilość: @2"),
                ArticlesDAO.Instance.GetArticleName(row.ArticleID), row.Amount);
        }

        private void frmSelectDeliveryForEmission_Load(object sender, EventArgs e)
        {
            // The same delivery list the issue element editor offers, up to the document date.
            uxDeliveries.Bind("Raporty.CenyZakupuWZ.sql", m_documentDate,
                new SqlParameter("@IDTowaru", m_row.ArticleID),
                new SqlParameter("@DataMax", m_documentDate),
                new SqlParameter("@IDElementuRuchuMagazynowego", -1));
            uxDeliveries.Recalculate(m_row.Amount);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The picked amounts must cover the row exactly, as on the issue element editor.
            if (uxDeliveries.Amount != m_row.Amount)
            {
                MsgBox.ShowWarning("Niewłaściwa ilość towaru. Ilość towaru nie odpowiada ilości z zaznaczonych dostaw.");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
