/*
 * Creates or edits one currency rate. The constructor fills both currency lists and either loads
 * the rate or builds a new one with defaults. OnLoad copies that rate, or DefaultCurrency for a
 * new one, into the controls. btnOK_Click validates the input, rejects a second rate for the same
 * pair and day, saves, and for an edited rate whose value changed offers to reprice the documents
 * that use it. All three share m_rate, whose ID of -1 marks a rate not yet saved.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Currencies;

namespace magazyn.DalnoZa
{
    /// <summary>
    /// Dodanie albo edycja kursu waluty: data, waluta, waluta docelowa (domyślnie waluta
    /// programu) i kurs. Zmiana kursu użytego na dokumentach może przeliczyć ich ceny.
    /// </summary>
    public partial class frmCurrencyRateElementEdit : Form
    {
        /// <summary>
        /// Rate shown and saved by the form. An ID of -1 means it is new, and btnOK_Click uses that
        /// to tell an insert from an edit.
        /// </summary>
        private readonly CurrencyRate m_rate;

        /// <summary>
        /// Waluta wybierana na starcie dla nowego kursu.
        /// </summary>
        public int DefaultCurrency { get; set; } = -1;

        public frmCurrencyRateElementEdit() : this(-1)
        {
        }

        public frmCurrencyRateElementEdit(int rateID)
        {
            InitializeComponent();
            T.Translate(this);

            foreach (Currency currency in CurrencyDAO.Instance.GetCurrencies())
            {
                cmbSrcCurrency.Items.Add(new ComboItem(currency.ShortName, currency.ID));
                cmbDstCurrency.Items.Add(new ComboItem(currency.ShortName, currency.ID));
            }

            // A non-positive ID and an ID the lookup cannot find both lead to the fresh record
            // below.
            m_rate = rateID > 0 ? CurrencyDAO.Instance.GetRateDetailed(rateID) : null;
            if (m_rate == null)
            {
                m_rate = new CurrencyRate();
                m_rate.ID = -1;
                m_rate.Date = DateTime.Today;
                Currency defaultCurrency = Ustawienia.DefaultCurrencySafe;
                // When the program has no default currency, the target stays -1 and OnLoad selects
                // nothing in that list.
                m_rate.DstCurrencyID = defaultCurrency != null ? defaultCurrency.ID : -1;
                m_rate.SrcCurrencyID = -1;
                m_rate.Rate = 1;
            }
            else
            {
                Text = T.R("Edycja kursu waluty");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For a new rate a positive DefaultCurrency wins over the -1 source. An edited rate
            // always shows its own source currency.
            int src = m_rate.ID == -1 && DefaultCurrency > 0 ? DefaultCurrency : m_rate.SrcCurrencyID;
            SelectCurrency(cmbSrcCurrency, src);
            SelectCurrency(cmbDstCurrency, m_rate.DstCurrencyID);
            dtpDate.Value = m_rate.Date == DateTime.MinValue ? DateTime.Today : m_rate.Date;
            // Clamped because assigning a value outside Minimum..Maximum to a NumericUpDown
            // throws. For example, a stored rate above Maximum is shown as Maximum.
            numRate.Value = Math.Max(numRate.Minimum, Math.Min(numRate.Maximum, m_rate.Rate));
        }

        private static void SelectCurrency(ComboBox combo, int currencyID)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (((ComboItem)combo.Items[i]).Value == currencyID)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem src = cmbSrcCurrency.SelectedItem as ComboItem;
            ComboItem dst = cmbDstCurrency.SelectedItem as ComboItem;
            if (src == null || dst == null)
            {
                MsgBox.ShowWarning("Wybierz walutę i walutę docelową.");
                return;
            }
            // A rate from a currency to itself is refused. The checks below run in order and stop
            // at the first failure.
            if (src.Value == dst.Value)
            {
                MsgBox.ShowWarning("Waluta i waluta docelowa muszą być różne.");
                return;
            }
            if (numRate.Value <= 0)
            {
                MsgBox.ShowWarning("Kurs musi być większy od zera.");
                return;
            }

            try
            {
                // Taken before the fields are overwritten, so that the repricing question can
                // compare the old rate with the new one.
                decimal oldRate = m_rate.Rate;
                bool isNew = m_rate.ID == -1;
                m_rate.SrcCurrencyID = src.Value;
                m_rate.DstCurrencyID = dst.Value;
                m_rate.Date = dtpDate.Value.Date;
                m_rate.Rate = numRate.Value;

                // The probe carries only pair and date and is passed by ref. A match whose ID
                // equals this rate's ID is allowed, so re-saving an edited rate without moving its
                // date passes.
                CurrencyRate existing = new CurrencyRate { SrcCurrencyID = m_rate.SrcCurrencyID, DstCurrencyID = m_rate.DstCurrencyID, Date = m_rate.Date };
                if (CurrencyDAO.Instance.ExistsCurrencyRate(ref existing) && existing.ID != m_rate.ID)
                {
                    MsgBox.ShowWarning("Kurs tej waluty na ten dzień już istnieje.");
                    return;
                }

                // Runs before the repricing question, so prices are updated only after the new
                // rate is stored.
                CurrencyDAO.Instance.SaveCurrencyRate(m_rate);

                // Asked only for an existing rate whose value changed and that documents use. New
                // rates and date-only edits never reprice.
                if (!isNew && oldRate != m_rate.Rate && CurrencyDAO.Instance.ExistsDocumentsForRate(m_rate.ID))
                {
                    if (MsgBox.ShowQuestion("Kurs jest używany na dokumentach. Czy przeliczyć ceny na tych dokumentach według nowego kursu?") == DialogResult.Yes)
                        CurrencyDAO.Instance.UpdatePricesForChangedRate(m_rate.ID);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open, but m_rate may already hold the new values
                // assigned above.
                MsgBox.ShowError(ex, "Nie udało się zapisać kursu: @1", ex.Message);
            }
        }
    }
}
