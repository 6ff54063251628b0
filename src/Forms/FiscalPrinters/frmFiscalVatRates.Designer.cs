namespace magazyn.Forms.FiscalPrinters
{
    partial class frmFiscalVatRates
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblVatA = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblVatB = new System.Windows.Forms.Label();
            this.lblVatC = new System.Windows.Forms.Label();
            this.lblVatD = new System.Windows.Forms.Label();
            this.lblVatE = new System.Windows.Forms.Label();
            this.lblVatF = new System.Windows.Forms.Label();
            this.lblVatG = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbVatG = new magazyn.Controls.LMComboBox();
            this.cmbVatF = new magazyn.Controls.LMComboBox();
            this.cmbVatE = new magazyn.Controls.LMComboBox();
            this.cmbVatD = new magazyn.Controls.LMComboBox();
            this.cmbVatC = new magazyn.Controls.LMComboBox();
            this.cmbVatB = new magazyn.Controls.LMComboBox();
            this.cmbVatA = new magazyn.Controls.LMComboBox();
            this.btnVatRates = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVatA
            // 
            this.lblVatA.AutoSize = true;
            this.lblVatA.Location = new System.Drawing.Point(93, 38);
            this.lblVatA.Name = "lblVatA";
            this.lblVatA.Size = new System.Drawing.Size(80, 13);
            this.lblVatA.TabIndex = 1;
            this.lblVatA.Text = "Stawka VAT A:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(93, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 2;
            // 
            // lblVatB
            // 
            this.lblVatB.AutoSize = true;
            this.lblVatB.Location = new System.Drawing.Point(93, 65);
            this.lblVatB.Name = "lblVatB";
            this.lblVatB.Size = new System.Drawing.Size(80, 13);
            this.lblVatB.TabIndex = 4;
            this.lblVatB.Text = "Stawka VAT B:";
            // 
            // lblVatC
            // 
            this.lblVatC.AutoSize = true;
            this.lblVatC.Location = new System.Drawing.Point(93, 92);
            this.lblVatC.Name = "lblVatC";
            this.lblVatC.Size = new System.Drawing.Size(80, 13);
            this.lblVatC.TabIndex = 6;
            this.lblVatC.Text = "Stawka VAT C:";
            // 
            // lblVatD
            // 
            this.lblVatD.AutoSize = true;
            this.lblVatD.Location = new System.Drawing.Point(93, 119);
            this.lblVatD.Name = "lblVatD";
            this.lblVatD.Size = new System.Drawing.Size(81, 13);
            this.lblVatD.TabIndex = 8;
            this.lblVatD.Text = "Stawka VAT D:";
            // 
            // lblVatE
            // 
            this.lblVatE.AutoSize = true;
            this.lblVatE.Location = new System.Drawing.Point(93, 146);
            this.lblVatE.Name = "lblVatE";
            this.lblVatE.Size = new System.Drawing.Size(80, 13);
            this.lblVatE.TabIndex = 10;
            this.lblVatE.Text = "Stawka VAT E:";
            // 
            // lblVatF
            // 
            this.lblVatF.AutoSize = true;
            this.lblVatF.Location = new System.Drawing.Point(93, 173);
            this.lblVatF.Name = "lblVatF";
            this.lblVatF.Size = new System.Drawing.Size(79, 13);
            this.lblVatF.TabIndex = 12;
            this.lblVatF.Text = "Stawka VAT F:";
            // 
            // lblVatG
            // 
            this.lblVatG.AutoSize = true;
            this.lblVatG.Location = new System.Drawing.Point(93, 200);
            this.lblVatG.Name = "lblVatG";
            this.lblVatG.Size = new System.Drawing.Size(81, 13);
            this.lblVatG.TabIndex = 14;
            this.lblVatG.Text = "Stawka VAT G:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 331);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(270, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // cmbVatG
            // 
            this.cmbVatG.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatG.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatG.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatG.FormattingEnabled = true;
            this.cmbVatG.Location = new System.Drawing.Point(192, 197);
            this.cmbVatG.Mandatory = false;
            this.cmbVatG.Name = "cmbVatG";
            this.cmbVatG.Size = new System.Drawing.Size(105, 21);
            this.cmbVatG.TabIndex = 13;
            // 
            // cmbVatF
            // 
            this.cmbVatF.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatF.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatF.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatF.FormattingEnabled = true;
            this.cmbVatF.Location = new System.Drawing.Point(192, 170);
            this.cmbVatF.Mandatory = false;
            this.cmbVatF.Name = "cmbVatF";
            this.cmbVatF.Size = new System.Drawing.Size(105, 21);
            this.cmbVatF.TabIndex = 11;
            // 
            // cmbVatE
            // 
            this.cmbVatE.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatE.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatE.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatE.FormattingEnabled = true;
            this.cmbVatE.Location = new System.Drawing.Point(192, 143);
            this.cmbVatE.Mandatory = false;
            this.cmbVatE.Name = "cmbVatE";
            this.cmbVatE.Size = new System.Drawing.Size(105, 21);
            this.cmbVatE.TabIndex = 9;
            // 
            // cmbVatD
            // 
            this.cmbVatD.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatD.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatD.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatD.FormattingEnabled = true;
            this.cmbVatD.Location = new System.Drawing.Point(192, 116);
            this.cmbVatD.Mandatory = false;
            this.cmbVatD.Name = "cmbVatD";
            this.cmbVatD.Size = new System.Drawing.Size(105, 21);
            this.cmbVatD.TabIndex = 7;
            // 
            // cmbVatC
            // 
            this.cmbVatC.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatC.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatC.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatC.FormattingEnabled = true;
            this.cmbVatC.Location = new System.Drawing.Point(192, 89);
            this.cmbVatC.Mandatory = false;
            this.cmbVatC.Name = "cmbVatC";
            this.cmbVatC.Size = new System.Drawing.Size(105, 21);
            this.cmbVatC.TabIndex = 5;
            // 
            // cmbVatB
            // 
            this.cmbVatB.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatB.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatB.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatB.FormattingEnabled = true;
            this.cmbVatB.Location = new System.Drawing.Point(192, 62);
            this.cmbVatB.Mandatory = false;
            this.cmbVatB.Name = "cmbVatB";
            this.cmbVatB.Size = new System.Drawing.Size(105, 21);
            this.cmbVatB.TabIndex = 3;
            // 
            // cmbVatA
            // 
            this.cmbVatA.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVatA.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbVatA.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbVatA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatA.FormattingEnabled = true;
            this.cmbVatA.Items.AddRange(new object[] {
            "23%"});
            this.cmbVatA.Location = new System.Drawing.Point(192, 35);
            this.cmbVatA.Mandatory = false;
            this.cmbVatA.Name = "cmbVatA";
            this.cmbVatA.Size = new System.Drawing.Size(105, 21);
            this.cmbVatA.TabIndex = 0;
            // 
            // btnVatRates
            // 
            this.btnVatRates.Location = new System.Drawing.Point(12, 331);
            this.btnVatRates.Name = "btnVatRates";
            this.btnVatRates.Size = new System.Drawing.Size(128, 23);
            this.btnVatRates.TabIndex = 17;
            this.btnVatRates.Text = "Istniejące stawki VAT";
            this.btnVatRates.UseVisualStyleBackColor = true;
            this.btnVatRates.Click += new System.EventHandler(this.btnVatRates_Click);
            // 
            // frmFiscalVatRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(438, 366);
            this.Controls.Add(this.btnVatRates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblVatG);
            this.Controls.Add(this.cmbVatG);
            this.Controls.Add(this.lblVatF);
            this.Controls.Add(this.cmbVatF);
            this.Controls.Add(this.lblVatE);
            this.Controls.Add(this.cmbVatE);
            this.Controls.Add(this.lblVatD);
            this.Controls.Add(this.cmbVatD);
            this.Controls.Add(this.lblVatC);
            this.Controls.Add(this.cmbVatC);
            this.Controls.Add(this.lblVatB);
            this.Controls.Add(this.cmbVatB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblVatA);
            this.Controls.Add(this.cmbVatA);
            this.Name = "frmFiscalVatRates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stawki VAT na drukarce fiskalnej";
            this.Load += new System.EventHandler(this.frmFiscalVatRates_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private magazyn.Controls.LMComboBox cmbVatA;
        private System.Windows.Forms.Label lblVatA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblVatB;
        private magazyn.Controls.LMComboBox cmbVatB;
        private System.Windows.Forms.Label lblVatC;
        private magazyn.Controls.LMComboBox cmbVatC;
        private System.Windows.Forms.Label lblVatD;
        private magazyn.Controls.LMComboBox cmbVatD;
        private System.Windows.Forms.Label lblVatE;
        private magazyn.Controls.LMComboBox cmbVatE;
        private System.Windows.Forms.Label lblVatF;
        private magazyn.Controls.LMComboBox cmbVatF;
        private System.Windows.Forms.Label lblVatG;
        private magazyn.Controls.LMComboBox cmbVatG;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button btnVatRates;
    }
}
