/*
 * Edits one user in a modal dialog: an ID of -1 creates a new record, any other ID loads that user
 * through UserDAO. The constructor fills the role and language lists, copies the user's fields
 * into the controls and lists every warehouse with its permission flag. On OK, ValidateInput
 * checks the input, the controls are copied back into the same User object, the user is created or
 * saved, and one permission row is written per listed warehouse. The dialog closes with
 * DialogResult.OK only after all of these succeed.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;

namespace magazyn.Forms.Users
{
    /// <summary>
    /// Dodawanie (ID -1) i edycja użytkownika: nazwa, login, hasło, rola, język, aktywność
    /// i uprawnienia do magazynów.
    /// </summary>
    public partial class frmEditUser : Form
    {
        private readonly int m_userID;
        private User m_user;

        public frmEditUser(int userID)
        {
            InitializeComponent();
            T.Translate(this);
            m_userID = userID;

            // Both combos are bound before the edit branch sets SelectedValue, so the stored role
            // and language IDs can be matched to list items.
            db.BindCombo(cmbRole, "Rola.Select.sql", "IDRoli", "Nazwa Roli");
            db.BindCombo(cmbLanguage, "Languages.Select.sql", "IDLanguage", "Description");

            if (m_userID == -1)
            {
                m_user = new User();
                m_user.Active = true;
                chkActive.Checked = true;
                Text = T.R("Nowy użytkownik");
            }
            else
            {
                m_user = UserDAO.Instance.GetUser(m_userID);
                // An unknown ID aborts construction, so the dialog never opens with an empty User
                // for an existing record.
                if (m_user == null)
                    throw new Exception(T.R("Nie znaleziono użytkownika o podanym ID"));
                txtName.Text = m_user.Name;
                txtLogin.Text = m_user.Login;
                cmbRole.SelectedValue = m_user.RoleID;
                cmbLanguage.SelectedValue = m_user.LanguageID;
                chkActive.Checked = m_user.Active;
                lblPasswordInfo.Visible = true;
            }
            LoadWarehouses();
        }

        /// <summary>
        /// Magazyny z zaznaczonymi uprawnieniami użytkownika; nowy użytkownik ma zaznaczone wszystkie.
        /// </summary>
        private void LoadWarehouses()
        {
            // The LEFT JOIN keeps every warehouse in the list even when the user has no permission
            // row for it; for a new user the -1 parameter matches no rows.
            using (dbReader dr = new dbReader(dbReaderTypes.Query,
                "SELECT m.[IDMagazynu], m.[Nazwa], u.[Uprawniony] FROM [dbo].[Magazyn] m LEFT JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika ORDER BY m.[Nazwa]",
                new SqlParameter("@IDUzytkownika", m_userID)))
            {
                while (dr.Read())
                {
                    // A new user starts with every warehouse checked; an existing user takes the
                    // stored Uprawniony flag.
                    bool granted = m_userID == -1 || dr.ColumnBool("Uprawniony");
                    clbWarehouses.Items.Add(new ComboItem(dr.Column("Nazwa"), dr.ColumnInt("IDMagazynu")), granted);
                }
            }
        }

        /// <summary>
        /// Returns false after showing the first failed check. Login and name are checked for
        /// uniqueness only when they differ from the values held in m_user, so saving an unchanged
        /// user does not collide with its own record.
        /// </summary>
        private bool ValidateInput()
        {
            if (txtName.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Podaj nazwę użytkownika.");
                return false;
            }
            if (txtPassword.Text != txtPassword2.Text)
            {
                MsgBox.ShowWarning("Podane hasła muszą być takie same.");
                return false;
            }
            // SelectedValue is not an int when nothing is selected, which would make the casts in
            // btnOK_Click fail.
            if (!(cmbRole.SelectedValue is int))
            {
                MsgBox.ShowWarning("Wybrano nieprawidłową rolę.");
                return false;
            }
            if (!(cmbLanguage.SelectedValue is int))
            {
                MsgBox.ShowWarning("Wybierz język interfejsu.");
                return false;
            }
            if (!String.Equals(m_user.Login, txtLogin.Text) && !UserDAO.Instance.IsLoginUnique(txtLogin.Text))
            {
                MsgBox.ShowWarning("Istnieje już użytkownik z podanym loginem.");
                return false;
            }
            if (!String.Equals(m_user.Name, txtName.Text) && !UserDAO.Instance.IsNameUnique(txtName.Text))
            {
                MsgBox.ShowWarning("Istnieje już użytkownik z podaną nazwą.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new user with empty password fields is saved with a null Password. Any exception shows
        /// an error and leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateInput())
                    return;

                m_user.Name = txtName.Text;
                m_user.Login = txtLogin.Text;
                m_user.RoleID = (int)cmbRole.SelectedValue;
                m_user.LanguageID = (int)cmbLanguage.SelectedValue;
                m_user.Active = chkActive.Checked;
                // Przy edycji puste pola hasła zostawiają dotychczasowe hasło.
                if (m_userID == -1 || txtPassword.Text != "")
                    m_user.Password = txtPassword.Text == "" ? null : KodowanieHasla.Zakoduj(txtPassword.Text);

                // CreateUser returns the new ID, which the permission rows below need instead of
                // -1.
                int userID = m_userID;
                if (userID == -1)
                    userID = UserDAO.Instance.CreateUser(m_user);
                else
                    UserDAO.Instance.SaveUser(m_user);

                // Every listed warehouse gets a row, checked as 1 and unchecked as 0, so revoked
                // permissions are stored too.
                for (int i = 0; i < clbWarehouses.Items.Count; i++)
                {
                    ComboItem magazynItem = (ComboItem)clbWarehouses.Items[i];
                    db.SqlNonQuery("UprawnieniaDoMagazynow.Set.sql", new SqlParameter("@IdUzytkownika", userID), new SqlParameter("@IdMagazynu", magazynItem.Value), new SqlParameter("@Uprawniony", clbWarehouses.GetItemChecked(i) ? 1 : 0));
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać użytkownika: @1", ex.Message);
            }
        }

        /// <summary>
        /// Checks every warehouse from the list's context menu; the handler below clears them all.
        /// </summary>
        private void mnuCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbWarehouses.Items.Count; i++)
                clbWarehouses.SetItemChecked(i, true);
        }

        private void mnuUncheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbWarehouses.Items.Count; i++)
                clbWarehouses.SetItemChecked(i, false);
        }
    }
}
