using System;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Funkcja dedykowana "evvato": adresaci codziennego raportu o stanach minimalnych
    /// (ustawienie EmailRecipients, adresy rozdzielone przecinkiem lub średnikiem). Raport
    /// wysyła frmMain.DedicatedFunctions przez serwer poczty z ustawień programu.
    /// </summary>
    public partial class frmUstawieniaEVVATO : Form
    {
        public frmUstawieniaEVVATO()
        {
            InitializeComponent();
            txtRecipients.Text = Ustawienia.WczytajUstawienie("EmailRecipients", "");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Ustawienia.ZapiszUstawienie(txtRecipients.Text.Trim(), "EmailRecipients");
            DialogResult = DialogResult.OK;
        }
    }
}
