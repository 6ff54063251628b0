using System;
using System.Windows.Forms;
using magazyn.Logika.GS1;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;

namespace magazyn.Forms
{
    /// <summary>
    /// Przypisanie identyfikatora zastosowania GS1 (IZ) do kolumny dedykowanej pozycji dokumentu:
    /// wartość tej kolumny trafia do etykiet GS1 pod tym identyfikatorem. Zmiana jest zapisywana
    /// razem z pozostałymi ustawieniami kolumn.
    /// </summary>
    public partial class frmGs1ApplicationIdentifiers : Form
    {
        private readonly DedicatedColumn m_column;

        public frmGs1ApplicationIdentifiers(DedicatedColumn column)
        {
            InitializeComponent();
            T.Translate(this);
            m_column = column;
            lblColumnName.Text = column.Name;

            cmbIz.Items.Add(new ComboItem(T.R("<brak>"), -1));
            foreach (Gs1IzTypes iz in Enum.GetValues(typeof(Gs1IzTypes)))
                cmbIz.Items.Add(new ComboItem(T.R(EnumDescConverter.GetEnumDescription(iz)), (int)iz));

            cmbIz.SelectedIndex = 0;
            for (int i = 0; i < cmbIz.Items.Count; i++)
            {
                if (((ComboItem)cmbIz.Items[i]).Value == column.Gs1AppIdentifier)
                {
                    cmbIz.SelectedIndex = i;
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ComboItem item = cmbIz.SelectedItem as ComboItem;
            m_column.Gs1AppIdentifier = item != null ? item.Value : -1;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
