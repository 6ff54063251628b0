/*
 * Three panels are shown one at a time through ucWizard, whose Next, Back and Finish events move
 * the step number. On Load the controls are filled from stored settings. Finish checks that the
 * two passwords match, saves every setting, optionally replaces the administrator's password, then
 * reloads settings and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;

namespace magazyn.Forms.Wizard
{
    /// <summary>
    /// Kreator ustawień: podstawowe ustawienia cen i dokładności oraz hasło administratora. Przy
    /// pierwszym uruchomieniu (RunWithWizard = "Tak") program startuje tylko po zakończeniu
    /// kreatora; zakończenie zapisuje ustawienia i RunWithWizard = "Nie".
    /// </summary>
    public partial class frmWizard : Form
    {
        private readonly bool m_pierwszeUruchomienie;

        public frmWizard(bool pierwszeUruchomienie)
        {
            m_pierwszeUruchomienie = pierwszeUruchomienie;
            InitializeComponent();
        }

        private void frmWizard_Load(object sender, EventArgs e)
        {
            Text = T.R(Text);
            lblWitaj.Text = T.R(m_pierwszeUruchomienie
                ? "Witamy! Program jest uruchamiany po raz pierwszy. Kreator pomoże ustawić najważniejsze opcje; pozostałe można zmienić później w oknie ustawień."
                : "Kreator pomoże ustawić najważniejsze opcje programu.");

            cmbPricesMode.Items.Clear();
            cmbPricesMode.Items.Add("Netto");
            cmbPricesMode.Items.Add("Brutto");
            // Any stored value other than "Brutto", including a missing one, selects "Netto", so
            // the cast of SelectedItem at save time always gets a list item.
            cmbPricesMode.SelectedItem = Ustawienia.WczytajUstawienie("PricesMode", "Netto") == "Brutto" ? "Brutto" : "Netto";
            chkUseVAT.Checked = Ustawienia.WczytajUstawienie("UseVAT", "Tak") == "Tak";
            numMiejscaCeny.Value = Liczba("MiejscaCeny", numMiejscaCeny);
            numMiejscaIlosci.Value = Liczba("MiejscaIlosci", numMiejscaIlosci);
            numMiejscaSumy.Value = Liczba("MiejscaSumy", numMiejscaSumy);

            ucWizard1.ZmienKrokNa(1);
        }

        /// <summary>
        /// The value is clamped because setting NumericUpDown.Value outside Minimum..Maximum
        /// throws. For example, a stored "9" becomes 6, "-1" becomes Minimum, and unparsable text
        /// falls back to 2.
        /// </summary>
        private static decimal Liczba(string nazwa, NumericUpDown num)
        {
            int wartosc;
            if (!int.TryParse(Ustawienia.WczytajUstawienie(nazwa, "2"), out wartosc))
                wartosc = 2;
            return Math.Max(num.Minimum, Math.Min(num.Maximum, wartosc));
        }

        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
        }

        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            // On a mismatch nothing is saved and the password step is shown again.
            if (txtHaslo.Text != txtHaslo2.Text)
            {
                MsgBox.ShowWarning("Podane hasła różnią się.");
                ucWizard1.ZmienKrokNa(3);
                return;
            }

            try
            {
                Ustawienia.ZapiszUstawienie((string)cmbPricesMode.SelectedItem, "PricesMode");
                Ustawienia.ZapiszUstawienie(chkUseVAT.Checked, "UseVAT");
                Ustawienia.ZapiszUstawienie(((int)numMiejscaCeny.Value).ToString(), "MiejscaCeny");
                Ustawienia.ZapiszUstawienie(((int)numMiejscaIlosci.Value).ToString(), "MiejscaIlosci");
                Ustawienia.ZapiszUstawienie(((int)numMiejscaSumy.Value).ToString(), "MiejscaSumy");

                // An empty password keeps the current one. If no user matches IdUzytkownika, the
                // password is skipped without any message.
                if (txtHaslo.Text.Length > 0)
                {
                    User admin = UserDAO.Instance.GetUser(Ustawienia.IdUzytkownika);
                    if (admin != null)
                    {
                        admin.Password = KodowanieHasla.Zakoduj(txtHaslo.Text);
                        UserDAO.Instance.SaveUser(admin);
                    }
                }

                // This is written only after the other saves succeed, so an exception before it
                // leaves the wizard due to run again.
                Ustawienia.ZapiszUstawienie("Nie", "RunWithWizard");
                // Reloading makes the in-memory settings match what was just saved.
                Ustawienia.WczytajUstawieniaZBazy();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać ustawień: @1", ex.Message);
                return;
            }

            // Setting DialogResult closes the modal form. The error path returns before this, so
            // the form stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
