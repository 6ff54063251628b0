using System;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Funkcja dedykowana "telvonia": do sześciu adresatów raportu o stanach minimalnych, każdy
    /// z własną listą grup towarów (wstawianą w miejsce @GRUPY zapytania raportu). Każde pole
    /// zapisuje się jako ustawienie o nazwie pola (txtRecipient1..6, txtGroup1..6), które czyta
    /// frmMain.DedicatedFunctions.
    /// </summary>
    public partial class frmUstawieniaTelvonia : Form
    {
        public frmUstawieniaTelvonia()
        {
            InitializeComponent();
            foreach (TextBox txt in SettingTextBoxes())
                txt.Text = Ustawienia.WczytajUstawienie(txt.Name, "");
        }

        private TextBox[] SettingTextBoxes()
        {
            return new TextBox[] {
                txtRecipient1, txtGroup1, txtRecipient2, txtGroup2, txtRecipient3, txtGroup3,
                txtRecipient4, txtGroup4, txtRecipient5, txtGroup5, txtRecipient6, txtGroup6 };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (TextBox txt in SettingTextBoxes())
                Ustawienia.ZapiszUstawienie(txt.Text.Trim(), txt.Name);
            DialogResult = DialogResult.OK;
        }
    }
}
