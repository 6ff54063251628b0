using System;
using System.Windows.Forms;
using magazyn.Logika.Model;

namespace magazyn.Forms.VatRates
{
    /// <summary>
    /// Legal basis of a VAT exemption: the act it comes from and the provision, as the e-invoice
    /// needs them (the act chooses P_19A, P_19B or P_19C, the provision is its text).
    /// </summary>
    public partial class frmExemptionLegalBasis : Forms.Base.SelvaRioForm
    {
        public ExemptLegalBasisTypes Type { get; private set; }

        public string Details { get; private set; }

        public frmExemptionLegalBasis(ExemptLegalBasisTypes type, string details)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            Type = type;
            Details = details;

            rbUstawaOVat.Checked = type == ExemptLegalBasisTypes.UstawaOVat;
            rbDyrektywa.Checked = type == ExemptLegalBasisTypes.Dyrektywa2006_112_WE;
            rbInna.Checked = type == ExemptLegalBasisTypes.Inna;
            txtDetails.Text = details ?? "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ExemptLegalBasisTypes type = ExemptLegalBasisTypes.Brak;
            if (rbUstawaOVat.Checked)
                type = ExemptLegalBasisTypes.UstawaOVat;
            else if (rbDyrektywa.Checked)
                type = ExemptLegalBasisTypes.Dyrektywa2006_112_WE;
            else if (rbInna.Checked)
                type = ExemptLegalBasisTypes.Inna;

            // A chosen act needs the provision, since the invoice carries it as the basis text.
            if (type != ExemptLegalBasisTypes.Brak && txtDetails.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Podaj przepis, na podstawie którego stosowane jest zwolnienie.");
                return;
            }

            Type = type;
            Details = type == ExemptLegalBasisTypes.Brak ? "" : txtDetails.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            rbUstawaOVat.Checked = rbDyrektywa.Checked = rbInna.Checked = false;
            txtDetails.Text = "";
        }
    }
}
