namespace magazyn.Forms.VatRates
{
    partial class frmExemptionLegalBasis
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbUstawaOVat = new System.Windows.Forms.RadioButton();
            this.rbDyrektywa = new System.Windows.Forms.RadioButton();
            this.rbInna = new System.Windows.Forms.RadioButton();
            this.lblDetails = new System.Windows.Forms.Label();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbUstawaOVat
            // 
            this.rbUstawaOVat.Location = new System.Drawing.Point(12, 12);
            this.rbUstawaOVat.Size = new System.Drawing.Size(330, 17);
            this.rbUstawaOVat.Text = "Ustawa o podatku od towarów i usług";
            this.rbUstawaOVat.AutoSize = true;
            this.rbUstawaOVat.Name = "rbUstawaOVat";
            // 
            // rbDyrektywa
            // 
            this.rbDyrektywa.Location = new System.Drawing.Point(12, 35);
            this.rbDyrektywa.Size = new System.Drawing.Size(330, 17);
            this.rbDyrektywa.Text = "Dyrektywa 2006/112/WE";
            this.rbDyrektywa.AutoSize = true;
            this.rbDyrektywa.Name = "rbDyrektywa";
            // 
            // rbInna
            // 
            this.rbInna.Location = new System.Drawing.Point(12, 58);
            this.rbInna.Size = new System.Drawing.Size(330, 17);
            this.rbInna.Text = "Inna podstawa prawna";
            this.rbInna.AutoSize = true;
            this.rbInna.Name = "rbInna";
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(12, 86);
            this.lblDetails.Text = "Przepis (np. art. 43 ust. 1 pkt 2):";
            this.lblDetails.Name = "lblDetails";
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(12, 104);
            this.txtDetails.Size = new System.Drawing.Size(330, 20);
            this.txtDetails.MaxLength = 256;
            this.txtDetails.Name = "txtDetails";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 140);
            this.btnClear.Size = new System.Drawing.Size(100, 23);
            this.btnClear.Text = "Brak podstawy";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnClear.Name = "btnClear";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 140);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 140);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmExemptionLegalBasis
            // 
            this.ClientSize = new System.Drawing.Size(354, 175);
            this.Text = "Podstawa prawna zwolnienia z VAT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.rbUstawaOVat);
            this.Controls.Add(this.rbDyrektywa);
            this.Controls.Add(this.rbInna);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.txtDetails);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmExemptionLegalBasis";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbUstawaOVat;
        private System.Windows.Forms.RadioButton rbDyrektywa;
        private System.Windows.Forms.RadioButton rbInna;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
