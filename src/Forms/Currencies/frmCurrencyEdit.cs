using System;
using System.Windows.Forms;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Currencies
{
    /// <summary>
    /// Adds or edits one currency: its name, code, symbol and the noun forms used when amounts
    /// are written out in words. The fields are bound to the Currencies table by their Tag.
    /// </summary>
    public partial class frmCurrencyEdit : Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Zero until a new currency is saved; then the ID of the saved row.
        /// </summary>
        private int m_currencyID;

        public int CurrencyID
        {
            get { return m_currencyID; }
        }

        public frmCurrencyEdit()
            : this(0)
        {
        }

        public frmCurrencyEdit(int currencyID)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_currencyID = currencyID;
            if (m_currencyID > 0)
            {
                MyBinding.Read(this, "IDCurrency=" + m_currencyID);
            }
        }

        /// <summary>
        /// A new currency with its code already filled in, for a code met in imported data.
        /// </summary>
        public frmCurrencyEdit(string shortName)
            : this(0)
        {
            txtShortName.Text = shortName;
            txtName.Text = shortName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateControls(errorProvider))
                return;

            try
            {
                if (!CurrencyDAO.Instance.IsCurrencyNameUnique(txtName.Text.Trim(), m_currencyID))
                {
                    MsgBox.ShowWarning("Waluta o podanej nazwie już istnieje.");
                    return;
                }

                if (!CurrencyDAO.Instance.IsCurrencyShortNameUnique(txtShortName.Text.Trim(), m_currencyID))
                {
                    MsgBox.ShowWarning("Waluta o podanym kodzie już istnieje.");
                    return;
                }

                int id = MyBinding.Save(this, "IDCurrency", m_currencyID);
                // Save reports its own error and gives -1; the dialog then stays open.
                if (id == -1)
                    return;

                m_currencyID = id;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać waluty: @1", ex.Message);
            }
        }
    }
}
