using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Okno z listą opcji do zaznaczenia (pola wyboru); każda opcja ma swój klucz.
    /// </summary>
    public partial class frmOptions : Form
    {
        private readonly Dictionary<int, CheckBox> m_options = new Dictionary<int, CheckBox>();

        public frmOptions(string caption)
        {
            InitializeComponent();
            T.Translate(this);
            Text = caption;
        }

        /// <summary>
        /// Dodaje opcję (niezaznaczoną) o podanym kluczu i opisie.
        /// </summary>
        public void AddOption(int key, string text)
        {
            CheckBox chk = new CheckBox();
            chk.Text = text;
            chk.AutoSize = true;
            m_options[key] = chk;
            pnlOptions.Controls.Add(chk);
        }

        public bool IsOptionChecked(int key)
        {
            CheckBox chk;
            return m_options.TryGetValue(key, out chk) && chk.Checked;
        }
    }
}
