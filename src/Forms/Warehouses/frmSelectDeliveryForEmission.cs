using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;

namespace magazyn.Forms.Warehouses
{
    /// <summary>
    /// Lets the user pick the deliveries an imported row is issued from when none matches it
    /// exactly. OK: DeliveriesMap holds delivery ID -> amount (summing to the row amount) and
    /// Deliveries the chosen deliveries. Ignore skips the row, Abort/Cancel stops the import.
    /// </summary>
    public partial class frmSelectDeliveryForEmission : Form
    {
        private readonly ImportDataRow m_row;
        private readonly DateTime m_documentDate;
        private readonly int m_documentID;
        private readonly List<Delivery> m_available;
        private readonly Dictionary<int, decimal> m_deliveriesMap = new Dictionary<int, decimal>();
        private readonly List<Delivery> m_deliveries = new List<Delivery>();

        public Dictionary<int, decimal> DeliveriesMap
        {
            get { return m_deliveriesMap; }
        }

        public List<Delivery> Deliveries
        {
            get { return m_deliveries; }
        }

        public frmSelectDeliveryForEmission(ImportDataRow row, DateTime documentDate, int documentID)
        {
            InitializeComponent();
            T.Translate(this);

            m_row = row;
            m_documentDate = documentDate;
            m_documentID = documentID;

            lblArticle.Text = T.R("Towar") + ": " + ArticlesDAO.Instance.GetArticleName(row.ArticleID)
                + "   " + T.R("Ilość do wydania") + ": " + Fmt.Qty(row.Amount);

            // Deliveries of the article still available on the document date.
            m_available = DeliveryUtils.DeliveriesForArticle(row.ArticleID, documentDate);
            foreach (Delivery d in m_available)
            {
                dgvDeliveries.Rows.Add(d.DocumentNumber, d.DocumentDate.ToShortDateString(), d.BatchNumber,
                    d.BatchDate == db.MAX_DATE ? "" : d.BatchDate.ToShortDateString(), Fmt.Qty(d.AvailableAmount), "");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_deliveriesMap.Clear();
            m_deliveries.Clear();
            decimal total = 0;

            for (int i = 0; i < m_available.Count; i++)
            {
                string text = Convert.ToString(dgvDeliveries.Rows[i].Cells[colAmount.Index].Value);
                if (string.IsNullOrWhiteSpace(text))
                    continue;

                decimal amount;
                if (!decimal.TryParse(text, out amount) || amount < 0)
                {
                    MsgBox.ShowWarning("Niepoprawna ilość: @1", text);
                    return;
                }
                if (amount == 0)
                    continue;
                if (amount > m_available[i].AvailableAmount)
                {
                    MsgBox.ShowWarning("Ilość @1 przekracza ilość dostępną w dostawie @2 (@3).", Fmt.Qty(amount), m_available[i].DocumentNumber, Fmt.Qty(m_available[i].AvailableAmount));
                    return;
                }

                m_deliveriesMap.Add(m_available[i].Id, amount);
                m_deliveries.Add(m_available[i]);
                total += amount;
            }

            if (total != m_row.Amount)
            {
                MsgBox.ShowWarning("Suma ilości z wybranych dostaw (@1) musi być równa ilości do wydania (@2).", Fmt.Qty(total), Fmt.Qty(m_row.Amount));
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
