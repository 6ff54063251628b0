/*
 * Edits one VAT rate: the constructor loads the record when the ID is positive, and the OK click
 * validates, checks rules against the database, then saves and closes with OK. An ID of 0 means a
 * new rate, so name uniqueness is checked only on create and the rate-change check only on edit.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using magazyn.Logika.Helpers;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms
{
    public partial class frmVatRateEdit : Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// 0 for a new rate, otherwise the IDVatRate of the edited record; used as the key for both
        /// read and save.
        /// </summary>
        private int m_vatID;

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
            InitializeComponent();
            T.Translate(this);
            if (vatID > 0)
            {
                MyBinding.Read(this, "IDVatRate=" + m_vatID.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateControls(errorProvider))
                return;

            // A query result of 0 means the name is already taken.
            if (m_vatID == 0)
            {
                // sprawdzamy czy taka nazwa jest juz uzyta
                if (db.SqlInt("VatRates.IsNameUnique.sql",
                        new SqlParameter("@Name", SqlUtils.SecureString(txtLabel.Text))) == 0)
                {
                    MsgBox.ShowWarning("Stawka VAT o podanej nazwie już istnieje");
                    return;
                }
            }

            if (m_vatID != 0)
            {
                decimal rate = VatManager.Instance.GetVatRate(this.m_vatID);

                // E.g. stored 23 and entered 8: the change is refused if any document uses the
                // rate; an unchanged rate skips the query.
                if (rate != this.txtRate.DecValue)
                {
                    object docStrNo = db.SqlObject("VatRates.DocumentsForVatID.sql", new SqlParameter("@IDVat", this.m_vatID));
                    if (docStrNo is string && !string.IsNullOrEmpty((string)docStrNo))
                    {
                        MsgBox.ShowWarning("Nie można zmienić wartości stawki VAT gdyż jest ona używana na dokumentach: @1", docStrNo.ToString());
                        return;
                    }
                }

            }

            try
            {
                if (this.chkDefault.Checked)
                {
                    // Runs before the save, so the earlier default flag is cleared when this rate
                    // is marked default.
                    this.db.SqlNonQuery("VatRates.ClearDefault.sql");
                }

                MyBinding.Save(this, "IDVatRate", this.m_vatID);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać stawki VAT: @1", ex.Message);
            }
        }
    }
}
