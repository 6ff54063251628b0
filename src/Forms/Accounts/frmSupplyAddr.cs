/*
 * A dialog for adding or editing one supply address of an account. The constructor stores the
 * account and address ids. On Load, an existing address is read into the text boxes. Clicking OK
 * validates the fields, saves them with the account id, runs a SQL script with both ids, and
 * closes with OK. Cancel closes the dialog through the form's CancelButton without saving.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using System.Data.SqlClient;
using magazyn.Logika.Helpers;
using System.Diagnostics;

namespace magazyn.Forms.Accounts
{
    public class frmSupplyAddr : SelvaRioForm
    {
        private IContainer components = null;
        private TextBox txtSupAdrName;
        private TextBox txtSupAdrContactPerson;
        private TextBox txtSupAdrPhone;
        private Label lblTelefon;
        private TextBox txtSupAdrStreet;
        private System.Windows.Forms.TextBox txtSupAdrCity;
        private System.Windows.Forms.TextBox txtSupAdrCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ErrorProvider errorProvider;

        internal int AddressID { get; set; }
        internal int AccountID { get; set; }

        /// <summary>
        /// AddressID of -1 means a new address, which frmSupplyAddr_Load then skips reading; any
        /// other value names an existing row to load and overwrite.
        /// </summary>
        public frmSupplyAddr(int accID, int addrID)
        {
            this.AccountID = accID;
            this.AddressID = addrID;
            this.InitializeComponent();
            T.Translate(this);
        }

        private void frmSupplyAddr_Load(object sender, EventArgs e)
        {
            if(AddressID != -1)
            {
                // The filter is built by joining text to the integer, so an AddressID of 12 gives
                // "[IDSupplyAddress] = 12".
                MyBinding.Read(this, "[IDSupplyAddress] = " + AddressID);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.ValidateInput())
                {
                    return;
                }
                // Save returns the row id, so after the first save of a new address AddressID
                // holds the real id and a second OK updates that row instead of inserting another.
                int savedID = MyBinding.Save(this, "IDSupplyAddress", AddressID, "IDAccount", AccountID.ToString());
                // A result of -1 leaves the dialog open with no result set, so the caller sees no
                // OK.
                if (savedID != -1)
                {
                    AddressID = savedID;
                    // A failure here is only logged as a warning: the address itself is already
                    // saved and the dialog still closes with OK.
                    bool success = db.SqlNonQuery("SupplyAddress.IfDefaultUpdateAccount.sql",
                        db.Pars("@AddrID", AddressID, "@AccID", AccountID));
                    
                    if (!success)
                    {
                        // LastError is read straight after the failed call, so it reports this
                        // script's error.
                        Trace.TraceWarning("Nie udało się zaktualizować domyślnego adresu dostawy kontrahenta: " + db.LastError);
                    }

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, the save or the script lands here and is shown in
                // a message box. The dialog stays open and the user can retry.
                MsgBox.ShowExceptionMonit(ex);
            }
        }

        /// <summary>
        /// Only the first failing field is marked, in the order name, city, phone, so fixing one
        /// may reveal the next on the following click.
        /// </summary>
        private bool ValidateInput()
        {
            // Markers from a previous click are cleared first, so a field that is now fixed no
            // longer shows an error.
            errorProvider.Clear();
            string error = T.R("Pole nie może być puste");
            if (Str.IsEmpty(txtSupAdrName.Text))
            {
                errorProvider.SetError(txtSupAdrName, error);
            }
            else if (Str.IsEmpty(txtSupAdrCity.Text))
            {
                errorProvider.SetError(txtSupAdrCity, error);
            }

            else if (!Str.IsEmpty(txtSupAdrPhone.Text) && !ContractorsHelper.Instance.VerifyPhoneNr(txtSupAdrPhone.Text))
            {
                // This is reached only for a non-empty phone. An empty phone is optional and skips
                // the check.
                errorProvider.SetError(txtSupAdrPhone, T.R("Proszę wprowadzić poprawny numer telefonu."));
            }
            else
            {
                return true;
            }

            // All three failures share this one warning, and the field-specific text is on the
            // marker.
            MsgBox.ShowWarning("Proszę uzupełnić lub poprawić wprowadzone dane");
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the errorProvider, so disposing it also releases the error provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel and is the form's CancelButton, so Escape closes
        /// the dialog without code. btnOK has no DialogResult, so the dialog closes on OK only when
        /// btnOK_Click sets one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label lblSupAdrContactPerson;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            this.txtSupAdrName = new System.Windows.Forms.TextBox();
            this.txtSupAdrContactPerson = new System.Windows.Forms.TextBox();
            this.txtSupAdrPhone = new System.Windows.Forms.TextBox();
            this.lblTelefon = new System.Windows.Forms.Label();
            this.txtSupAdrStreet = new System.Windows.Forms.TextBox();
            this.txtSupAdrCity = new System.Windows.Forms.TextBox();
            this.txtSupAdrCode = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            label4 = new System.Windows.Forms.Label();
            lblSupAdrContactPerson = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(36, 36);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(101, 13);
            label4.TabIndex = 36;
            label4.Text = "Nazwa:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSupAdrContactPerson
            // 
            lblSupAdrContactPerson.Location = new System.Drawing.Point(36, 155);
            lblSupAdrContactPerson.Name = "lblSupAdrContactPerson";
            lblSupAdrContactPerson.Size = new System.Drawing.Size(101, 13);
            lblSupAdrContactPerson.TabIndex = 35;
            lblSupAdrContactPerson.Text = "Osoba kontaktowa:";
            lblSupAdrContactPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(35, 77);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(102, 13);
            label1.TabIndex = 31;
            label1.Text = "Ulica i numer lokalu:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(42, 103);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(95, 13);
            label2.TabIndex = 32;
            label2.Text = "Miejscowość:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(42, 129);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(95, 13);
            label3.TabIndex = 33;
            label3.Text = "Kod Pocztowy:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSupAdrName
            // 
            this.txtSupAdrName.Location = new System.Drawing.Point(143, 33);
            this.txtSupAdrName.MaxLength = 50;
            this.txtSupAdrName.Name = "txtSupAdrName";
            this.txtSupAdrName.Size = new System.Drawing.Size(212, 20);
            this.txtSupAdrName.TabIndex = 0;
            this.txtSupAdrName.Tag = "Name";
            // 
            // txtSupAdrContactPerson
            // 
            this.txtSupAdrContactPerson.Location = new System.Drawing.Point(143, 152);
            this.txtSupAdrContactPerson.MaxLength = 50;
            this.txtSupAdrContactPerson.Name = "txtSupAdrContactPerson";
            this.txtSupAdrContactPerson.Size = new System.Drawing.Size(212, 20);
            this.txtSupAdrContactPerson.TabIndex = 4;
            this.txtSupAdrContactPerson.Tag = "ContactPerson";
            // 
            // txtSupAdrPhone
            // 
            this.txtSupAdrPhone.Location = new System.Drawing.Point(143, 178);
            this.txtSupAdrPhone.MaxLength = 50;
            this.txtSupAdrPhone.Name = "txtSupAdrPhone";
            this.txtSupAdrPhone.Size = new System.Drawing.Size(212, 20);
            this.txtSupAdrPhone.TabIndex = 5;
            this.txtSupAdrPhone.Tag = "Phone";
            // 
            // lblTelefon
            // 
            this.lblTelefon.Location = new System.Drawing.Point(36, 181);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Size = new System.Drawing.Size(101, 13);
            this.lblTelefon.TabIndex = 34;
            this.lblTelefon.Text = "Telefon:";
            this.lblTelefon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSupAdrStreet
            // 
            this.txtSupAdrStreet.Location = new System.Drawing.Point(143, 74);
            this.txtSupAdrStreet.MaxLength = 100;
            this.txtSupAdrStreet.Name = "txtSupAdrStreet";
            this.txtSupAdrStreet.Size = new System.Drawing.Size(200, 20);
            this.txtSupAdrStreet.TabIndex = 1;
            this.txtSupAdrStreet.Tag = "StreetAddr";
            // 
            // txtSupAdrCity
            // 
            this.txtSupAdrCity.Location = new System.Drawing.Point(142, 100);
            this.txtSupAdrCity.MaxLength = 50;
            this.txtSupAdrCity.Name = "txtSupAdrCity";
            this.txtSupAdrCity.Size = new System.Drawing.Size(200, 20);
            this.txtSupAdrCity.TabIndex = 2;
            this.txtSupAdrCity.Tag = "City";
            // 
            // txtSupAdrCode
            // 
            this.txtSupAdrCode.Location = new System.Drawing.Point(142, 126);
            this.txtSupAdrCode.MaxLength = 20;
            this.txtSupAdrCode.Name = "txtSupAdrCode";
            this.txtSupAdrCode.Size = new System.Drawing.Size(74, 20);
            this.txtSupAdrCode.TabIndex = 3;
            this.txtSupAdrCode.Tag = "PostalCode";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(281, 233);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(200, 233);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmSupplyAddr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(368, 268);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtSupAdrName);
            this.Controls.Add(label4);
            this.Controls.Add(this.txtSupAdrContactPerson);
            this.Controls.Add(lblSupAdrContactPerson);
            this.Controls.Add(this.txtSupAdrPhone);
            this.Controls.Add(this.lblTelefon);
            this.Controls.Add(this.txtSupAdrStreet);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtSupAdrCity);
            this.Controls.Add(label2);
            this.Controls.Add(this.txtSupAdrCode);
            this.Controls.Add(label3);
            this.Name = "frmSupplyAddr";
            this.Tag = "SupplyAddress";
            this.Text = "Adres dostawy";
            this.Load += new System.EventHandler(this.frmSupplyAddr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
