using System;
using System.Windows.Forms;
using magazyn.Forms.Base;

namespace magazyn.Formy.EdycjaElementów
{
    /// <summary>
    /// Zmiana cen zaznaczonych pozycji dokumentu: o procent, o kwotę albo na podaną cenę.
    /// Calculate zwraca nową cenę dla ceny dotychczasowej.
    /// </summary>
    public partial class frmPriceChange : SelvaRioForm
    {
        private decimal m_value;

        public frmPriceChange()
        {
            InitializeComponent();
            T.Translate(this);
        }

        /// <summary>
        /// New price for the given current price, rounded to the price decimal places. A percent
        /// of -10 turns 20.00 into 18.00; an amount of 2 turns it into 22.00.
        /// </summary>
        public decimal Calculate(decimal price)
        {
            decimal result;
            if (rbPercent.Checked)
                result = price * (1 + m_value / 100m);
            else if (rbAmount.Checked)
                result = price + m_value;
            else
                result = m_value;

            return Math.Round(result, Ustawienia.MiejscaCeny);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!decimal.TryParse(txtValue.Text, out m_value))
            {
                MsgBox.ShowWarning("Podaj poprawną wartość liczbową.");
                return;
            }
            if (rbNewPrice.Checked && m_value < 0)
            {
                MsgBox.ShowWarning("Cena nie może być ujemna.");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
