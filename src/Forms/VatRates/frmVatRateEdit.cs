/*
 * Edits one VAT rate in a modal dialog, either a new one (ID 0) or an existing one loaded by its
 * ID. Construct loads the record through MyBinding and VatHelper and sets the radio buttons and
 * taxi checkbox from the stored option. btnOK_Click checks the name, the option and any rate
 * change against the database, then saves through MyBinding and writes the option flag in a
 * separate call. GetOptionFlag turns the controls into one VatRateOptions value, used both to
 * validate and to save. The exemption legal basis lives in two fields, is edited in its own dialog
 * and is written only when OK saves.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Logika.Binding;
using magazyn.Controls;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.Logika.Model;

namespace magazyn.Forms.VatRates
{
    public partial class frmVatRateEdit : Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Zero marks a new record; it decides whether btnOK_Click runs the name-uniqueness check
        /// or the document-usage check.
        /// </summary>
        private int m_vatID;
        /// <summary>
        /// Set from the record when an existing rate is loaded and replaced only when the
        /// legal-basis dialog returns OK; btnOK_Click saves it as extra columns.
        /// </summary>
        private string m_exemptDetails;
        private ExemptLegalBasisTypes m_exemptType;

        public frmVatRateEdit()
        {
            Construct(0);
        }

        public frmVatRateEdit(int vatID)
        {
            Construct(vatID);
        }
        private void Construct(int vatID)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            this.m_vatID = vatID;
            // InitializeComponent has to run before T.Translate and the visibility changes below,
            // because they act on the controls it creates.
            InitializeComponent();
            T.Translate(this);

            // When the group is hidden, btnOK_Click skips every option check and never writes the
            // option flag.
            if (Program.IsForeignVersion())
            {
                //Change form height
                this.Height = this.Height - grpOptions.Height;
                grpOptions.Visible = false;
                //Hide TAXI checkbox
                chkTaxi.Visible = false;
            }

            if (vatID > 0)
            {
                // Fills the bound controls, including txtRate, from the record, so this has to
                // come before the DecValue test below.
                MyBinding.Read(this, "IDVatRate=" + m_vatID);

                VatRate vat = VatHelper.Instance.GetVatRateDetailed(m_vatID);
                m_exemptType = vat.ExemptLegalBasis;
                m_exemptDetails = vat.ExemptLegalBasisDetails;

                // Radio buttons are restored only for a zero rate, matching txtRate_TextChanged;
                // if no option matches, rbOther stays checked as the designer sets it.
                if (txtRate.DecValue == 0)
                {
                    if (vat.Options == VatRateOptions.Exempt)
                        rbExempt.Checked = true;
                    else if (vat.Options == VatRateOptions.Export)
                        rbExport.Checked = true;
                    else if (vat.Options == VatRateOptions.ProcOO)
                        rbOO.Checked = true;
                    else if (vat.Options == VatRateOptions.Marza)
                        rbVatMarza.Checked = true;
                    else if (vat.Options == VatRateOptions.WDT)
                        rbWDT.Checked = true;
                }

                // Taxi is restored whatever the rate value is.
                if (vat.Options == VatRateOptions.Taxi)
                    chkTaxi.Checked = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateControls(errorProvider))
                return;

            // check if name is unique

            if (m_vatID == 0)
            {
                // Only new records are checked; a result of 0 from the script means the name is
                // already taken.
                if (db.SqlInt("VatRates.IsNameUnique.sql", new SqlParameter("@Name", SqlUtils.SecureString(txtLabel.Text))) == 0)
                {
                    MsgBox.ShowWarning("Stawka VAT o podanej nazwie już istnieje");
                    return;
                }
            }

            if (grpOptions.Visible)
            {
                // check if vat rate options are consistent with another records

                VatRateOptions opts = GetOptionFlag();
                // Exempt, Export, ProcOO and WDT must each pass the uniqueness script, which also
                // gets the current ID (0 for a new record) and must return 1. Marza, Taxi and None
                // are not checked.
                switch (opts)
                {
                    case VatRateOptions.Exempt:
                    case VatRateOptions.Export:
                    case VatRateOptions.ProcOO:
                    case VatRateOptions.WDT:
                        if (db.SqlInt("VatRates.IsOptionUnique.sql",
                            new SqlParameter("@Val", opts),
                            new SqlParameter("@ID", m_vatID)) != 1)
                        {
                            MsgBox.ShowWarning("Stawka VAT o wskazanym zestawie opcji już istnieje.");
                            return;
                        }
                        break;
                }

                //VAT Rate value must be 4% if Taxi option is checked

                if (opts == VatRateOptions.Taxi && txtRate.DecValue != 4)
                {
                    MsgBox.ShowWarning("Nieprawidłowa stawka VAT dla ryszałtu TAXI");
                    return;
                }
            }

            // check if value can be changed

            if (m_vatID != 0)
            {
                // A changed rate is refused when the script returns a non-empty string of document
                // numbers that use this rate; a null or non-string result lets the change through.
                if (VatHelper.Instance.GetVatRate(m_vatID) != txtRate.DecValue)
                {
                    object docNum = db.SqlObject("VatRates.DocumentsForVatID.sql", new SqlParameter("@IDVat", m_vatID));
                    if ((docNum is string) && !String.IsNullOrEmpty((string)docNum))
                    {
                        MsgBox.ShowWarning("Nie można zmienić wartości stawki VAT gdyż jest ona używana na dokumentach: @1", docNum.ToString());
                        return;
                    }
                }
            }

            // prepare

            try
            {
                // The ClearDefault script runs before the save, so this record's own IsDefault
                // value, bound through chkDefault's tag, is written afterwards.
                if (chkDefault.Checked)
                    db.SqlNonQuery("VatRates.ClearDefault.sql");

                // The exemption type goes in as its integer value and the details through
                // SqlUtils.ToSQLString, as extra column/value pairs; the result is compared with
                // -1 before the option flag is written.
                int vatID = MyBinding.Save(this, "IDVatRate", m_vatID,                 
                    "ExemptLegalBasis", ((int)m_exemptType).ToString(),
                    "ExemptLegalBasisDetails", SqlUtils.ToSQLString(m_exemptDetails));
                
                // save vat rate options
                if (vatID != -1 && grpOptions.Visible)
                {
                    // A failed option update only shows a warning; the dialog still closes with
                    // OK.
                    if (!VatHelper.InvInstance.SetRateOption(vatID, GetOptionFlag()))
                        MsgBox.ShowWarning("Nie uda\u0142o si\u0119 zaktualizowa\u0107 flag stawki VAT: @1", db.LastError);
                }

                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception keeps the dialog open, so the user can change the input or cancel.
                MsgBox.ShowError(ex, "Nie uda\u0142o si\u0119 zapisa\u0107 stawki VAT: @1", ex.Message);
            }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // Options apply only to a zero rate that parses. For example, typing 23 disables the
            // group, and GetOptionFlag then returns None unless taxi is checked.
            grpOptions.Enabled = (txtRate.DecValue == 0) && !txtRate.FormatError;   
        }

        private VatRateOptions GetOptionFlag()
        {
            // Taxi takes precedence over the radio buttons and does not depend on whether the
            // group is enabled; rbOther or a disabled group returns None.
            if (chkTaxi.Checked)
                return VatRateOptions.Taxi;

            if (!grpOptions.Enabled) 
                return VatRateOptions.None;

            if (rbExempt.Checked)
                return VatRateOptions.Exempt;
            else if (rbExport.Checked)
                return VatRateOptions.Export;
            else if (rbOO.Checked)
                return VatRateOptions.ProcOO;
            else if (rbVatMarza.Checked)
                return VatRateOptions.Marza;
            else if (rbWDT.Checked)
                return VatRateOptions.WDT;
            else
                return VatRateOptions.None;
        }

        private void btnZwPodstawaPrawna_Click(object sender, EventArgs e)
        {
            // The dialog gets the current values, and Cancel leaves both fields unchanged.
            frmExemptionLegalBasis frm = new frmExemptionLegalBasis(m_exemptType, m_exemptDetails);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_exemptType = frm.Type;
                m_exemptDetails = frm.Details;
            }
        }

	}
}
