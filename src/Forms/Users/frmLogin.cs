using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Users
{
    /// <summary>
    /// Logowanie użytkownika: wybór aktywnego użytkownika i hasło sprawdzane przez
    /// UserDAO.CheckPassword. Po OK UserID zawiera id zalogowanego. Z OnlyAdmins lista zawiera tylko
    /// użytkowników w roli administratora (autoryzacja operacji).
    /// </summary>
    public partial class frmLogin : Form
    {
        private int m_userID = -1;

        public int UserID
        {
            get { return m_userID; }
        }

        /// <summary>
        /// Tylko użytkownicy w roli administratora mogą się zalogować.
        /// </summary>
        public bool OnlyAdmins { get; set; }

        public frmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Okno z dodatkowym opisem (np. czego dotyczy autoryzacja).
        /// </summary>
        public frmLogin(string info)
            : this()
        {
            lblInfo.Text = info;
            lblInfo.Visible = !String.IsNullOrEmpty(info);
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            Text = T.R(Text);
            lblUser.Text = T.R(lblUser.Text);
            lblPassword.Text = T.R(lblPassword.Text);
            btnOK.Text = T.R(btnOK.Text);
            btnCancel.Text = T.R(btnCancel.Text);

            string sql = "SELECT [IDUzytkownika], [NazwaUzytkownika] FROM [dbo].[Uzytkownik] WHERE [Aktywny] = 1"
                + (OnlyAdmins ? " AND [IDRoli] = 1" : "")
                + " ORDER BY [NazwaUzytkownika]";
            db.BindComboFromSQL(cmbUser, sql, "IDUzytkownika", "NazwaUzytkownika");

            // Domyślnie wybrany jest ostatnio zalogowany użytkownik, jeżeli jest na liście.
            if (Ustawienia.IdUzytkownika >= 0)
                cmbUser.SelectedValue = Ustawienia.IdUzytkownika;
            txtPassword.Select();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbUser.SelectedValue == null)
            {
                MsgBox.ShowWarning("Wybierz użytkownika.");
                return;
            }

            int id = Convert.ToInt32(cmbUser.SelectedValue);
            if (!UserDAO.Instance.CheckPassword(id, txtPassword.Text))
            {
                MsgBox.ShowWarning("Nieprawidłowe hasło.");
                txtPassword.Clear();
                txtPassword.Select();
                return;
            }

            m_userID = id;
            DialogResult = DialogResult.OK;
        }
    }
}
