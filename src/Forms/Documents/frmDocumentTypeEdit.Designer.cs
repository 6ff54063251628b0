namespace magazyn.Forms.Documents
{
    partial class frmDocumentTypeEdit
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lblShortName = new System.Windows.Forms.Label();
            this.cmbBaseType = new System.Windows.Forms.ComboBox();
            this.lblBaseType = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblVAT = new System.Windows.Forms.Label();
            this.cmbVat = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpFZk = new System.Windows.Forms.GroupBox();
            this.txtShortNameFZk = new magazyn.Controls.LMTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNameFZk = new magazyn.Controls.LMTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtShortName = new magazyn.Controls.LMTextBox();
            this.txtName = new magazyn.Controls.LMTextBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.txtTypeID = new magazyn.Controls.LMTextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpFZk.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblShortName
            // 
            this.lblShortName.Location = new System.Drawing.Point(12, 77);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.Size = new System.Drawing.Size(156, 20);
            this.lblShortName.TabIndex = 2;
            this.lblShortName.Text = "Skrót:";
            this.lblShortName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBaseType
            // 
            this.cmbBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseType.FormattingEnabled = true;
            this.cmbBaseType.Location = new System.Drawing.Point(174, 24);
            this.cmbBaseType.Name = "cmbBaseType";
            this.cmbBaseType.Size = new System.Drawing.Size(254, 21);
            this.cmbBaseType.TabIndex = 0;
            this.cmbBaseType.SelectedIndexChanged += new System.EventHandler(this.cmbBaseType_SelectedIndexChanged);
            // 
            // lblBaseType
            // 
            this.lblBaseType.Location = new System.Drawing.Point(12, 23);
            this.lblBaseType.Name = "lblBaseType";
            this.lblBaseType.Size = new System.Drawing.Size(156, 20);
            this.lblBaseType.TabIndex = 5;
            this.lblBaseType.Text = "Typ bazowy:";
            this.lblBaseType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(353, 213);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 6;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(272, 213);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblVAT
            // 
            this.lblVAT.Location = new System.Drawing.Point(12, 102);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(156, 20);
            this.lblVAT.TabIndex = 9;
            this.lblVAT.Text = "Domyślna stawka VAT:";
            this.lblVAT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVat
            // 
            this.cmbVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVat.FormattingEnabled = true;
            this.cmbVat.Location = new System.Drawing.Point(174, 103);
            this.cmbVat.Name = "cmbVat";
            this.cmbVat.Size = new System.Drawing.Size(254, 21);
            this.cmbVat.TabIndex = 3;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpFZk
            // 
            this.grpFZk.Controls.Add(this.txtShortNameFZk);
            this.grpFZk.Controls.Add(this.label2);
            this.grpFZk.Controls.Add(this.txtNameFZk);
            this.grpFZk.Controls.Add(this.label4);
            this.grpFZk.Location = new System.Drawing.Point(15, 130);
            this.grpFZk.Name = "grpFZk";
            this.grpFZk.Size = new System.Drawing.Size(418, 74);
            this.grpFZk.TabIndex = 4;
            this.grpFZk.TabStop = false;
            this.grpFZk.Text = "Faktura zaliczkowa końcowa";
            // 
            // txtShortNameFZk
            // 
            this.txtShortNameFZk.BackColor = System.Drawing.SystemColors.Window;
            this.txtShortNameFZk.BindIfNotEnabled = true;
            this.txtShortNameFZk.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtShortNameFZk.CustomBinder = null;
            this.txtShortNameFZk.FormatError = false;
            this.txtShortNameFZk.Location = new System.Drawing.Point(159, 45);
            this.txtShortNameFZk.Mandatory = false;
            this.txtShortNameFZk.MaxLength = 10;
            this.txtShortNameFZk.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtShortNameFZk.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtShortNameFZk.Name = "txtShortNameFZk";
            this.txtShortNameFZk.Precision = 0;
            this.txtShortNameFZk.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtShortNameFZk.Size = new System.Drawing.Size(63, 20);
            this.txtShortNameFZk.TabIndex = 1;
            this.txtShortNameFZk.ToolTip = null;
            this.txtShortNameFZk.ToolTipDuration = 3000;
            this.txtShortNameFZk.Value = null;
            this.txtShortNameFZk.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-3, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Skrót:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNameFZk
            // 
            this.txtNameFZk.BackColor = System.Drawing.SystemColors.Window;
            this.txtNameFZk.BindIfNotEnabled = true;
            this.txtNameFZk.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNameFZk.CustomBinder = null;
            this.txtNameFZk.FormatError = false;
            this.txtNameFZk.Location = new System.Drawing.Point(159, 19);
            this.txtNameFZk.Mandatory = false;
            this.txtNameFZk.MaxLength = 100;
            this.txtNameFZk.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtNameFZk.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtNameFZk.Name = "txtNameFZk";
            this.txtNameFZk.Precision = 0;
            this.txtNameFZk.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtNameFZk.Size = new System.Drawing.Size(254, 20);
            this.txtNameFZk.TabIndex = 0;
            this.txtNameFZk.ToolTip = null;
            this.txtNameFZk.ToolTipDuration = 3000;
            this.txtNameFZk.Value = null;
            this.txtNameFZk.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(-3, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "Nazwa:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtShortName
            // 
            this.txtShortName.BackColor = System.Drawing.SystemColors.Window;
            this.txtShortName.BindIfNotEnabled = true;
            this.txtShortName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtShortName.CustomBinder = null;
            this.txtShortName.FormatError = false;
            this.txtShortName.Location = new System.Drawing.Point(174, 77);
            this.txtShortName.Mandatory = false;
            this.txtShortName.MaxLength = 10;
            this.txtShortName.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtShortName.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Precision = 0;
            this.txtShortName.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtShortName.Size = new System.Drawing.Size(63, 20);
            this.txtShortName.TabIndex = 2;
            this.txtShortName.ToolTip = null;
            this.txtShortName.ToolTipDuration = 3000;
            this.txtShortName.Value = null;
            this.txtShortName.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.BindIfNotEnabled = true;
            this.txtName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtName.CustomBinder = null;
            this.txtName.FormatError = false;
            this.txtName.Location = new System.Drawing.Point(174, 51);
            this.txtName.Mandatory = false;
            this.txtName.MaxLength = 100;
            this.txtName.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtName.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtName.Name = "txtName";
            this.txtName.Precision = 0;
            this.txtName.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtName.Size = new System.Drawing.Size(254, 20);
            this.txtName.TabIndex = 1;
            this.txtName.ToolTip = null;
            this.txtName.ToolTipDuration = 3000;
            this.txtName.Value = null;
            this.txtName.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(15, 213);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(123, 23);
            this.btnDefault.TabIndex = 10;
            this.btnDefault.Text = "Przywróć domyślne";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Visible = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // txtTypeID
            // 
            this.txtTypeID.BackColor = System.Drawing.SystemColors.Control;
            this.txtTypeID.BindIfNotEnabled = true;
            this.txtTypeID.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtTypeID.CustomBinder = null;
            this.txtTypeID.FormatError = false;
            this.txtTypeID.Location = new System.Drawing.Point(365, 77);
            this.txtTypeID.Mandatory = false;
            this.txtTypeID.MaxLength = 10;
            this.txtTypeID.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtTypeID.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtTypeID.Name = "txtTypeID";
            this.txtTypeID.Precision = 0;
            this.txtTypeID.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtTypeID.ReadOnly = true;
            this.txtTypeID.Size = new System.Drawing.Size(63, 20);
            this.txtTypeID.TabIndex = 11;
            this.txtTypeID.Tag = "IDRodzajuRuchuMagazynowego";
            this.txtTypeID.ToolTip = null;
            this.txtTypeID.ToolTipDuration = 3000;
            this.txtTypeID.Value = 0;
            this.txtTypeID.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(243, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "ID typu:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmDocumentTypeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(445, 248);
            this.Controls.Add(this.txtTypeID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.grpFZk);
            this.Controls.Add(this.lblVAT);
            this.Controls.Add(this.cmbVat);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.lblBaseType);
            this.Controls.Add(this.cmbBaseType);
            this.Controls.Add(this.txtShortName);
            this.Controls.Add(this.lblShortName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDocumentTypeEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nowy typ dokumentu";
            this.Load += new System.EventHandler(this.frmDocumentTypeEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpFZk.ResumeLayout(false);
            this.grpFZk.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private Controls.LMTextBox txtName;
        private Controls.LMTextBox txtShortName;
        private System.Windows.Forms.Label lblShortName;
        private System.Windows.Forms.ComboBox cmbBaseType;
        private System.Windows.Forms.Label lblBaseType;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblVAT;
        private System.Windows.Forms.ComboBox cmbVat;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.GroupBox grpFZk;
        private Controls.LMTextBox txtShortNameFZk;
        private System.Windows.Forms.Label label2;
        private Controls.LMTextBox txtNameFZk;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnDefault;
        private Controls.LMTextBox txtTypeID;
        private System.Windows.Forms.Label label3;
    }
}
