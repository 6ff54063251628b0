namespace magazyn.Forms.DedicatedColumns
{
    partial class frmDedColDefaultValueEdit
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkValue = new System.Windows.Forms.CheckBox();
            this.cmbValue = new System.Windows.Forms.ComboBox();
            this.dtpValue = new System.Windows.Forms.DateTimePicker();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnNoDefault = new System.Windows.Forms.Button();
            this.btnEmpty = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 15);
            this.lblInfo.Text = "Wartość domyślna pola:";
            this.lblInfo.Name = "lblInfo";
            // 
            // chkValue
            // 
            this.chkValue.AutoSize = true;
            this.chkValue.Location = new System.Drawing.Point(12, 40);
            this.chkValue.Text = "Zaznaczone";
            this.chkValue.UseVisualStyleBackColor = true;
            this.chkValue.Visible = false;
            this.chkValue.Name = "chkValue";
            // 
            // cmbValue
            // 
            this.cmbValue.Location = new System.Drawing.Point(12, 38);
            this.cmbValue.Size = new System.Drawing.Size(300, 21);
            this.cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValue.Visible = false;
            this.cmbValue.Name = "cmbValue";
            // 
            // dtpValue
            // 
            this.dtpValue.Location = new System.Drawing.Point(12, 38);
            this.dtpValue.Size = new System.Drawing.Size(150, 20);
            this.dtpValue.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpValue.Visible = false;
            this.dtpValue.Name = "dtpValue";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(12, 38);
            this.txtValue.Size = new System.Drawing.Size(300, 20);
            this.txtValue.Visible = false;
            this.txtValue.Name = "txtValue";
            // 
            // btnNoDefault
            // 
            this.btnNoDefault.Location = new System.Drawing.Point(12, 80);
            this.btnNoDefault.Size = new System.Drawing.Size(95, 23);
            this.btnNoDefault.Text = "Brak wartości";
            this.btnNoDefault.UseVisualStyleBackColor = true;
            this.btnNoDefault.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnNoDefault.Name = "btnNoDefault";
            // 
            // btnEmpty
            // 
            this.btnEmpty.Location = new System.Drawing.Point(113, 80);
            this.btnEmpty.Size = new System.Drawing.Size(60, 23);
            this.btnEmpty.Text = "Pusta";
            this.btnEmpty.UseVisualStyleBackColor = true;
            this.btnEmpty.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnEmpty.Name = "btnEmpty";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(179, 80);
            this.btnOK.Size = new System.Drawing.Size(65, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 80);
            this.btnCancel.Size = new System.Drawing.Size(65, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmDedColDefaultValueEdit
            // 
            this.ClientSize = new System.Drawing.Size(327, 115);
            this.Text = "Wartość domyślna";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkValue);
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(this.dtpValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnNoDefault);
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmDedColDefaultValueEdit";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chkValue;
        private System.Windows.Forms.ComboBox cmbValue;
        private System.Windows.Forms.DateTimePicker dtpValue;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnNoDefault;
        private System.Windows.Forms.Button btnEmpty;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
