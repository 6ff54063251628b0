using magazyn.Logika.eFaktury.KSeF.Mapping;
using System;
using System.Windows.Forms;

namespace magazyn.Forms.KSeF
{
    /// <summary>
    /// Edits the stored KSeF field mapping (settings KSEFMAP_*): for each field a fixed value or a
    /// column of the invoice, line, contractor or article.
    /// </summary>
    public partial class frmKsefMapping : Base.SelvaRioForm
    {
        public frmKsefMapping()
        {
            InitializeComponent(); T.Translate(this);
        }

        private void frmKsefMapping_Load(object sender, EventArgs e)
        {
            columnMappingGrid.InitMapping(new KsefMapping().GetMapping());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each field is written in the text form FieldValueItem.FromString reads back; an
            // unset field is stored empty, so the next read leaves it unmapped.
            foreach (var item in columnMappingGrid.Mapping)
            {
                Ustawienia.ZapiszUstawienie(item.FieldValue == null ? "" : item.FieldValue.ToString(), KsefMapping.SettingsPrefix + item.Name);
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
