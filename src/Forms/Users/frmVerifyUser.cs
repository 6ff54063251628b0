using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn
{
    /// <summary>
    /// Potwierdzenie operacji hasłem użytkownika. Weryfikacja jest potrzebna tylko, gdy
    /// użytkownik ma hasło (NeedToVerify).
    /// </summary>
    public partial class frmVerifyUser : Form
    {
        private readonly int m_userID;

        public frmVerifyUser(int userID)
        {
            m_userID = userID;
            InitializeComponent();
            T.Translate(this);
        }

        public bool NeedToVerify()
        {
            return !String.IsNullOrEmpty(UserDAO.Instance.GetPassword(m_userID));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!UserDAO.Instance.CheckPassword(m_userID, txtPassword.Text))
            {
                MsgBox.ShowWarning("Nieprawidłowe hasło.");
                txtPassword.Clear();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
