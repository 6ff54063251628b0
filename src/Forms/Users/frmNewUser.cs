/*
 * Dialog that creates a user account. The constructor fills the language and role lists, the Load
 * event fills the warehouse list, and the OK button validates the input, stores the user and then
 * writes one access flag per warehouse. SprawdzPoprawnosc must pass before anything is saved. The
 * user is always created before the flags, because the flags need the id that UserDAO returns.
 * When the form is built with true, the new id also becomes Ustawienia.IdUzytkownika, and any
 * exception in the save path is shown as an error while the dialog stays open.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Users
{
    public class frmNewUser : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, bOK_Click stores the created user's id in Ustawienia.IdUzytkownika, in
        /// addition to creating the user.
        /// </summary>
        private bool czyLogowacOdRazu;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private TextBox txtNazwa;
        private Label lblNazwa;
        private GroupBox grpAutoryzacja;
        private MaskedTextBox txtHaslo2;
        private Label lblHaslo2;
        private MaskedTextBox txtHaslo;
        private TextBox txtLogin;
        private Label lblHaslo;
        private Label lblLogin;
        private ComboBox cmbRola;
        private Label lblRola;
        private CheckedListBox chkUprawnienia;
        private Label lblUprawnienia;
        private ContextMenuStrip mnuZaznaczanie;
        private ToolStripMenuItem mnuZaznacz;
        private ToolStripMenuItem mnuOdznacz;
        private Label lblLanguage;
        private ComboBox cmbLanguage;

        public frmNewUser(bool _czyLogowacOdRazu)
        {
            InitializeComponent();
            T.Translate(this);
            this.czyLogowacOdRazu = _czyLogowacOdRazu;
            // Both lists are filled from SQL files after translation; the role list's value column
            // is what bOK_Click casts to int.
            db.BindCombo(this.cmbLanguage, "Languages.Select.sql", "IDLanguage", "Description");
            db.BindCombo(this.cmbRola, "Rola.Select.sql", "IDRoli", "Nazwa Roli");
        }


        private void frmNowyUzytkownik_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, so the warehouse list is filled before the user can check
            // or uncheck entries.
            WczytajUprawnienia();
        }

        //po kliknięciu guzika OK
        private void bOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // On a false result a warning has already been shown and DialogResult is left
                // unset, so the dialog stays open for correction.
                if (SprawdzPoprawnosc())
                {
                    //składowa logiczna ustawień
                    string sHasloZak = KodowanieHasla.Zakoduj(this.txtHaslo.Text);
                    // With no language selected SelectedValue is null, and the resulting exception
                    // goes to the catch below.
                    int idJezyka = int.Parse(this.cmbLanguage.SelectedValue.ToString());
                    var idUzytkownika = UserDAO.Instance.CreateUser(new Logika.Model.User { RoleID = (int)cmbRola.SelectedValue, Name = txtNazwa.Text, Login = txtLogin.Text, Password = sHasloZak, Active = true, LanguageID = idJezyka });
                    if (czyLogowacOdRazu)
                        Ustawienia.IdUzytkownika = idUzytkownika;

                    // Runs after CreateUser because each flag is keyed by the id it returned.
                    ZapiszUprawnienia(idUzytkownika);
                    // Setting DialogResult on a modal form closes it and reports OK to the caller.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception err)
            {
                MsgBox.ShowError(err, "Nie udało się utworzyć nowego użytkownika: @1", err.Message);
            }
        }

        private void bAnuluj_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }



        #region Autoryzacja

        private bool SprawdzPoprawnosc()
        {
            // Compared before any database check; two empty boxes are equal and pass this step.
            if (txtHaslo.Text != txtHaslo2.Text)
            {
                MsgBox.ShowWarning("Podane hasła muszą być takie same.");
                return false;
            }
            try
            {
                // The parsed value is discarded; only whether parsing throws matters, and a null
                // SelectedValue also ends up in the catch.
                int.Parse(cmbRola.SelectedValue.ToString());
            }
            catch
            {
                MsgBox.ShowWarning("Wybrano nieprawidłową rolę.");
                return false;
            }
            // Login and then name are checked against the database; the first duplicate found
            // stops validation with its own warning.
            if (!UserDAO.Instance.IsLoginUnique(txtLogin.Text))
            {
                MsgBox.ShowWarning("Istnieje już użytkownik z podanym loginem.");
                return false;
            }
            if (!UserDAO.Instance.IsNameUnique(txtNazwa.Text))
            {
                MsgBox.ShowWarning("Istnieje już użytkownik z podaną nazwą.");
                return false;
            }
            return true;
        }

        private void WczytajUprawnienia()
        {
            // Each row becomes a ComboItem holding the warehouse name and IDMagazynu, added
            // already checked, so by default the new user gets every listed warehouse.
            using (var readerMagazyny = new dbReader("UprawnieniaDoMagazynow.Select.sql", new SqlParameter("IDUzytkownika", 1)))
                while (readerMagazyny.Read())
                {
                    chkUprawnienia.Items.Add(new ComboItem(readerMagazyny.Column("Nazwa"), readerMagazyny.ColumnInt("IDMagazynu")), true);
                }

            }

        private void mnuOdznacz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chkUprawnienia.Items.Count; i++)
            {
                chkUprawnienia.SetItemCheckState(i, CheckState.Unchecked);
            }
        }

        private void mnuZaznacz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chkUprawnienia.Items.Count; i++)
            {
                chkUprawnienia.SetItemCheckState(i, CheckState.Checked);
            }
        }

        /// <summary>
        /// Writes a flag for every listed warehouse, checked or not; for example, three warehouses
        /// with the second unchecked give three calls with 1, 0 and 1.
        /// </summary>
        private void ZapiszUprawnienia(int idUzytkownika)
        {
            for (int i = 0; i < chkUprawnienia.Items.Count; i++)
            {
                CheckState stan = chkUprawnienia.GetItemCheckState(i);
                ComboItem magazynItem = chkUprawnienia.Items[i] as ComboItem;
                db.SqlNonQuery("UprawnieniaDoMagazynow.Set.sql", new SqlParameter("@IdUzytkownika", idUzytkownika), new SqlParameter("@IdMagazynu", magazynItem.Value), new SqlParameter("@Uprawniony", stan == CheckState.Checked ? 1 : 0));
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewUser));
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.lblNazwa = new System.Windows.Forms.Label();
            this.grpAutoryzacja = new System.Windows.Forms.GroupBox();
            this.txtHaslo2 = new System.Windows.Forms.MaskedTextBox();
            this.lblHaslo2 = new System.Windows.Forms.Label();
            this.txtHaslo = new System.Windows.Forms.MaskedTextBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblHaslo = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.cmbRola = new System.Windows.Forms.ComboBox();
            this.lblRola = new System.Windows.Forms.Label();
            this.chkUprawnienia = new System.Windows.Forms.CheckedListBox();
            this.mnuZaznaczanie = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuZaznacz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOdznacz = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUprawnienia = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.grpAutoryzacja.SuspendLayout();
            this.mnuZaznaczanie.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(483, 266);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.bAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(402, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(139, 25);
            this.txtNazwa.MaxLength = 200;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(175, 20);
            this.txtNazwa.TabIndex = 0;
            // 
            // lblNazwa
            // 
            this.lblNazwa.Location = new System.Drawing.Point(20, 28);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Size = new System.Drawing.Size(115, 13);
            this.lblNazwa.TabIndex = 13;
            this.lblNazwa.Text = "Nazwa użytkownika:";
            // 
            // grpAutoryzacja
            // 
            this.grpAutoryzacja.Controls.Add(this.txtHaslo2);
            this.grpAutoryzacja.Controls.Add(this.lblHaslo2);
            this.grpAutoryzacja.Controls.Add(this.txtHaslo);
            this.grpAutoryzacja.Controls.Add(this.txtLogin);
            this.grpAutoryzacja.Controls.Add(this.lblHaslo);
            this.grpAutoryzacja.Controls.Add(this.lblLogin);
            this.grpAutoryzacja.Location = new System.Drawing.Point(24, 121);
            this.grpAutoryzacja.Name = "grpAutoryzacja";
            this.grpAutoryzacja.Size = new System.Drawing.Size(292, 128);
            this.grpAutoryzacja.TabIndex = 1;
            this.grpAutoryzacja.TabStop = false;
            this.grpAutoryzacja.Text = "Autoryzacja";
            // 
            // txtHaslo2
            // 
            this.txtHaslo2.Location = new System.Drawing.Point(117, 91);
            this.txtHaslo2.Name = "txtHaslo2";
            this.txtHaslo2.PasswordChar = '*';
            this.txtHaslo2.Size = new System.Drawing.Size(155, 20);
            this.txtHaslo2.TabIndex = 2;
            // 
            // lblHaslo2
            // 
            this.lblHaslo2.Location = new System.Drawing.Point(6, 94);
            this.lblHaslo2.Name = "lblHaslo2";
            this.lblHaslo2.Size = new System.Drawing.Size(105, 13);
            this.lblHaslo2.TabIndex = 17;
            this.lblHaslo2.Text = "Powtórz hasło:";
            this.lblHaslo2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new System.Drawing.Point(117, 53);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(155, 20);
            this.txtHaslo.TabIndex = 1;
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(117, 17);
            this.txtLogin.MaxLength = 50;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(155, 20);
            this.txtLogin.TabIndex = 0;
            // 
            // lblHaslo
            // 
            this.lblHaslo.Location = new System.Drawing.Point(9, 56);
            this.lblHaslo.Name = "lblHaslo";
            this.lblHaslo.Size = new System.Drawing.Size(102, 13);
            this.lblHaslo.TabIndex = 16;
            this.lblHaslo.Text = "Hasło:";
            this.lblHaslo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(12, 20);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(99, 13);
            this.lblLogin.TabIndex = 15;
            this.lblLogin.Text = "Login:";
            this.lblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRola
            // 
            this.cmbRola.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRola.Location = new System.Drawing.Point(139, 59);
            this.cmbRola.Name = "cmbRola";
            this.cmbRola.Size = new System.Drawing.Size(177, 21);
            this.cmbRola.TabIndex = 1;
            this.cmbRola.ValueMember = "IDRoli";
            // 
            // lblRola
            // 
            this.lblRola.Location = new System.Drawing.Point(18, 62);
            this.lblRola.Name = "lblRola";
            this.lblRola.Size = new System.Drawing.Size(115, 13);
            this.lblRola.TabIndex = 15;
            this.lblRola.Text = "Rola:";
            this.lblRola.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkUprawnienia
            // 
            this.chkUprawnienia.CheckOnClick = true;
            this.chkUprawnienia.ContextMenuStrip = this.mnuZaznaczanie;
            this.chkUprawnienia.FormattingEnabled = true;
            this.chkUprawnienia.Location = new System.Drawing.Point(331, 50);
            this.chkUprawnienia.Name = "chkUprawnienia";
            this.chkUprawnienia.Size = new System.Drawing.Size(227, 199);
            this.chkUprawnienia.TabIndex = 16;
            // 
            // mnuZaznaczanie
            // 
            this.mnuZaznaczanie.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZaznacz,
            this.mnuOdznacz});
            this.mnuZaznaczanie.Name = "mnuZaznaczanie";
            this.mnuZaznaczanie.Size = new System.Drawing.Size(176, 48);
            // 
            // mnuZaznacz
            // 
            this.mnuZaznacz.Name = "mnuZaznacz";
            this.mnuZaznacz.Size = new System.Drawing.Size(175, 22);
            this.mnuZaznacz.Text = "&Zaznacz wszystkie";
            this.mnuZaznacz.Click += new System.EventHandler(this.mnuZaznacz_Click);
            // 
            // mnuOdznacz
            // 
            this.mnuOdznacz.Name = "mnuOdznacz";
            this.mnuOdznacz.Size = new System.Drawing.Size(175, 22);
            this.mnuOdznacz.Text = "&Odznacz wszystkie";
            this.mnuOdznacz.Click += new System.EventHandler(this.mnuOdznacz_Click);
            // 
            // lblUprawnienia
            // 
            this.lblUprawnienia.AutoSize = true;
            this.lblUprawnienia.Location = new System.Drawing.Point(328, 25);
            this.lblUprawnienia.Name = "lblUprawnienia";
            this.lblUprawnienia.Size = new System.Drawing.Size(205, 13);
            this.lblUprawnienia.TabIndex = 17;
            this.lblUprawnienia.Text = "Uprawnienia użytkownika do magazynów:";
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(23, 94);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(115, 13);
            this.lblLanguage.TabIndex = 27;
            this.lblLanguage.Text = "Język interfejsu:";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(139, 91);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(177, 21);
            this.cmbLanguage.TabIndex = 26;
            // 
            // frmNewUser
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(568, 301);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.lblUprawnienia);
            this.Controls.Add(this.chkUprawnienia);
            this.Controls.Add(this.lblRola);
            this.Controls.Add(this.cmbRola);
            this.Controls.Add(this.grpAutoryzacja);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.lblNazwa);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNowyUzytkownik";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nowy użytkownik";
            this.Load += new System.EventHandler(this.frmNowyUzytkownik_Load);
            this.grpAutoryzacja.ResumeLayout(false);
            this.grpAutoryzacja.PerformLayout();
            this.mnuZaznaczanie.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
