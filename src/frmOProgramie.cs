/*
 * Builds a text report of product and database version, licence state, activation status and
 * active modules, and shows it in the read-only box. PokazStan runs on load and again after a key
 * is accepted, so the report and the close-button label always follow the current state. When the
 * dialog closes, KA.CzyDopuscicUruchomienie is checked once more, and a false result ends the
 * whole process.
 */
using System;
using System.Text;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Modules;

namespace magazyn
{
    /// <summary>
    /// Informacje o programie i stanie licencji (wg KA i ActivationManager) oraz wpisanie klucza
    /// licencji, który sprawdza KA.UsunZabezpieczenie. Gdy KA nie dopuszcza uruchomienia, a okno
    /// zostaje zamknięte bez przyjętego klucza, program kończy pracę.
    /// </summary>
    public partial class frmOProgramie : Form
    {
        public frmOProgramie()
        {
            InitializeComponent();
        }

        private void frmOProgramie_Load(object sender, EventArgs e)
        {
            Text = T.R(Text);
            lblKlucz.Text = T.R(lblKlucz.Text);
            btnAktywuj.Text = T.R(btnAktywuj.Text);
            PokazStan();
        }

        private void PokazStan()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Application.ProductName + " " + Application.ProductVersion);
            // If reading the database version throws, only a trace warning is written and that
            // line is left out; the rest of the report still builds.
            try
            {
                sb.AppendLine(T.R("Wersja bazy danych:") + " " + KA.WersjaBazy());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("frmOProgramie: " + ex.Message);
            }
            sb.AppendLine();

            // Both branches print the station count; only the first adds a purchase date and a
            // version warning, and only the second adds remaining starts.
            if (KA.CzyPelnaWersja())
            {
                sb.AppendLine(T.R("Licencja: pełna wersja"));
                sb.AppendLine(T.R("Data zakupu licencji:") + " " + KA.DataZakupuLicencji().ToShortDateString());
                sb.AppendLine(T.R("Liczba stanowisk:") + " " + KA.IleLicencjiMaKlucz());
                if (!KA.CzyAktualnaWersja())
                    sb.AppendLine(T.R("Licencja nie obejmuje tej wersji bazy danych (upłynął rok od zakupu licencji)."));
            }
            else
            {
                sb.AppendLine(T.R("Licencja: wersja demonstracyjna"));
                sb.AppendLine(T.R("Pozostała liczba uruchomień:") + " " + KA.LiczbaPozostalychUruchomien());
                sb.AppendLine(T.R("Liczba stanowisk:") + " " + KA.IleLicencjiMaKlucz());
            }

            sb.AppendLine(T.R("Stan aktywacji:") + " " + ActivationManager.Instance.LicenceStatus);

            sb.Append(T.R("Moduły:"));
            // Every ModuleCodes value is tested, and active ones are appended as " name;" each. If
            // none is active, the line ends right after the heading.
            foreach (ModuleCodes code in Enum.GetValues(typeof(ModuleCodes)))
            {
                if (ModuleManager.IsActive(code))
                    sb.Append(" " + T.R(ModuleManager.ModuleCodeToName(code)) + ";");
            }
            sb.AppendLine();

            // The close-button label is set in both branches, so a rebuild after an accepted key
            // switches it back.
            if (!KA.CzyDopuscicUruchomienie())
            {
                sb.AppendLine();
                sb.AppendLine(T.R("Okres używania programu bez licencji dobiegł końca. Aby dalej pracować, wpisz klucz licencji."));
                btnZamknij.Text = T.R("Zakończ program");
            }
            else
            {
                btnZamknij.Text = T.R("Zamknij");
            }

            txtInfo.Text = sb.ToString();
        }

        private void btnAktywuj_Click(object sender, EventArgs e)
        {
            string kod = txtKlucz.Text.Trim();
            // A rejected key leaves the state and the dialog unchanged.
            if (!KA.UsunZabezpieczenie(kod))
            {
                MsgBox.ShowWarning("Podany klucz licencji jest nieprawidłowy.");
                return;
            }

            // The status is refreshed before PokazStan, so the rebuilt report shows the new
            // status.
            ActivationManager.Instance.RefreshLicenceStatus();
            txtKlucz.Clear();
            MsgBox.ShowInfo("Klucz licencji został zapisany.");
            PokazStan();
        }

        private void frmOProgramie_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Bez licencji dopuszczającej uruchomienie program nie pracuje dalej.
            if (!KA.CzyDopuscicUruchomienie())
            {
                // The null guard covers the case where no main form has been set yet.
                if (Program.g_FormaGlowna != null)
                    Program.g_FormaGlowna.ShowCloseMonit = false;
                Application.Exit();
                // Application.Exit only closes the windows; the start that opened this window
                // (frmMain_Load, OpenWarehouse) would go on to the login and warehouse choice.
                Environment.Exit(0);
            }
        }
    }
}
