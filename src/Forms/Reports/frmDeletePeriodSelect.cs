using System;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
    /// <summary>
    /// Wybór okresu do usunięcia z dziennika zdarzeń: wpisy starsze niż DateFrom zostaną usunięte.
    /// Okres wybiera się z listy (miesiąc, kwartał, pół roku, rok) albo wprost datą.
    /// </summary>
    public partial class frmDeletePeriodSelect : Form
    {
        /// <summary>
        /// Miesiące wstecz od dzisiaj dla kolejnych pozycji listy okresów.
        /// </summary>
        private static readonly int[] m_months = new int[] { 1, 3, 6, 12 };

        /// <summary>
        /// Data, od której wpisy zostają; wcześniejsze są usuwane.
        /// </summary>
        public DateTime DateFrom
        {
            get { return dtpDateFrom.Value.Date; }
        }

        public frmDeletePeriodSelect()
        {
            InitializeComponent();
            cmbPeriod.Items.Add(T.R("Starsze niż miesiąc"));
            cmbPeriod.Items.Add(T.R("Starsze niż 3 miesiące"));
            cmbPeriod.Items.Add(T.R("Starsze niż pół roku"));
            cmbPeriod.Items.Add(T.R("Starsze niż rok"));
            T.Translate(this);
            cmbPeriod.SelectedIndex = 0;
        }

        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPeriod.SelectedIndex >= 0)
            {
                dtpDateFrom.Value = DateTime.Today.AddMonths(-m_months[cmbPeriod.SelectedIndex]);
            }
        }
    }
}
