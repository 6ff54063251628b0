using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;

namespace magazyn
{
    /// <summary>
    /// Contractor card (table Kontrahent): name, tax numbers, address, contact and bank account, and
    /// whether the contractor is a supplier, a customer and/or an employee. A new contractor starts
    /// with the kinds the caller passes; after OK, AccountID holds its ID.
    /// </summary>
    public partial class frmEdytujKontrahenta : SelvaRioForm
    {
        /// <summary>ID of the edited contractor; -1 until a new one is saved.</summary>
        public int m_idKontrahenta = -1;

        public int AccountID
        {
            get { return m_idKontrahenta; }
        }

        /// <summary>Name typed in before the form opens (e.g. a name not found in a document).</summary>
        public string AccountName
        {
            get { return txtNazwa.Text; }
            set { txtNazwa.Text = value; }
        }

        public frmEdytujKontrahenta(bool supplier, bool customer, bool worker)
        {
            InitializeComponent();
            chkDostawca.Checked = supplier;
            chkOdbiorca.Checked = customer;
            chkPracownik.Checked = worker;
        }

        public frmEdytujKontrahenta(int accountID)
        {
            InitializeComponent();
            m_idKontrahenta = accountID;
        }

        private void frmEdytujKontrahenta_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            T.Translate(this);
            if (m_idKontrahenta > 0)
            {
                MyBinding.Read(this, "IDKontrahenta=" + m_idKontrahenta);
                Text = T.R("Edycja kontrahenta") + ": " + txtNazwa.Text;
            }
            else
            {
                Text = T.R("Nowy kontrahent");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            if (txtNazwa.Text.Trim() == "")
            {
                errorProvider.SetError(txtNazwa, T.R("Pole nie może być puste"));
                return;
            }
            if (!chkDostawca.Checked && !chkOdbiorca.Checked && !chkPracownik.Checked)
            {
                errorProvider.SetError(chkPracownik, T.R("Wybierz rodzaj kontrahenta"));
                return;
            }
            try
            {
                int id = MyBinding.Save(this, "IDKontrahenta", m_idKontrahenta);
                if (id == -1)
                    return;
                // The contractor lists (frmAccounts, frmSearch) reload, or select the new one.
                Magazyny.OdswiezDaneKontrahentow(this, m_idKontrahenta <= 0, id);
                m_idKontrahenta = id;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (LMBindingException ex)
            {
                if (ex.Control != null)
                    errorProvider.SetError(ex.Control, ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać kontrahenta: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
