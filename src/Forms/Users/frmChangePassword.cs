/*
 * Changes the logged-in user's password. It checks the current password, then that both new
 * entries match, then the strength rule when that rule is enabled, stopping with a warning at the
 * first failure. It then loads the user, stores the encoded new password, or null when the new
 * password is empty, and closes with OK.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;

namespace magazyn.Forms.Users
{
    /// <summary>
    /// Zmiana hasła zalogowanego użytkownika: obecne hasło jest sprawdzane przez
    /// UserDAO.CheckPassword, nowe zapisywane zakodowane (puste: konto bez hasła).
    /// </summary>
    public partial class frmChangePassword : Form
    {
        public frmChangePassword()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!UserDAO.Instance.CheckPassword(Ustawienia.IdUzytkownika, txtOld.Text))
            {
                MsgBox.ShowWarning("Obecne hasło jest nieprawidłowe.");
                return;
            }
            if (txtNew.Text != txtNew2.Text)
            {
                MsgBox.ShowWarning("Podane hasła różnią się.");
                return;
            }
            // When strong passwords are required, an empty new password fails the length rule.
            // Otherwise an empty password removes the password.
            if (Ustawienia.StrongPasswords && !CzySilneHaslo(txtNew.Text))
            {
                MsgBox.ShowWarning("Hasło musi mieć co najmniej 8 znaków i zawierać małą literę, wielką literę i cyfrę.");
                return;
            }

            User user = UserDAO.Instance.GetUser(Ustawienia.IdUzytkownika);
            // If the user is not found, the method returns without a message and the dialog stays
            // open.
            if (user == null)
                return;
            user.Password = txtNew.Text.Length > 0 ? KodowanieHasla.Zakoduj(txtNew.Text) : null;
            UserDAO.Instance.SaveUser(user);
            MsgBox.ShowInfo("Hasło zostało zmienione.");
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each flag stays true once any character matches. "Haslo123" has 8 characters with lower,
        /// upper and digit, so it passes. "haslo123" has no upper-case letter and fails.
        /// </summary>
        internal static bool CzySilneHaslo(string haslo)
        {
            bool mala = false, wielka = false, cyfra = false;
            foreach (char c in haslo)
            {
                mala |= char.IsLower(c);
                wielka |= char.IsUpper(c);
                cyfra |= char.IsDigit(c);
            }
            return haslo.Length >= 8 && mala && wielka && cyfra;
        }
    }
}
