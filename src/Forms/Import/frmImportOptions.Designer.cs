namespace magazyn.Forms.Import
{
    partial class frmImportOptions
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
            this.lblIdent = new System.Windows.Forms.Label();
            this.cmbIdentColumn = new System.Windows.Forms.ComboBox();
            this.chkOmitZeroQty = new System.Windows.Forms.CheckBox();
            this.chkLocationsSeparateLines = new System.Windows.Forms.CheckBox();
            this.chkUpdateExistingRows = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblIdent
            // 
            this.lblIdent.AutoSize = true;
            this.lblIdent.Location = new System.Drawing.Point(12, 15);
            this.lblIdent.Text = "Identyfikacja towaru po:";
            this.lblIdent.Name = "lblIdent";
            // 
            // cmbIdentColumn
            // 
            this.cmbIdentColumn.Location = new System.Drawing.Point(12, 33);
            this.cmbIdentColumn.Size = new System.Drawing.Size(330, 21);
            this.cmbIdentColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdentColumn.Name = "cmbIdentColumn";
            // 
            // chkOmitZeroQty
            // 
            this.chkOmitZeroQty.AutoSize = true;
            this.chkOmitZeroQty.Location = new System.Drawing.Point(12, 68);
            this.chkOmitZeroQty.Text = "Pomijaj wiersze z zerową ilością";
            this.chkOmitZeroQty.UseVisualStyleBackColor = true;
            this.chkOmitZeroQty.Name = "chkOmitZeroQty";
            // 
            // chkLocationsSeparateLines
            // 
            this.chkLocationsSeparateLines.AutoSize = true;
            this.chkLocationsSeparateLines.Location = new System.Drawing.Point(12, 91);
            this.chkLocationsSeparateLines.Text = "Lokalizacje w osobnych wierszach";
            this.chkLocationsSeparateLines.UseVisualStyleBackColor = true;
            this.chkLocationsSeparateLines.Name = "chkLocationsSeparateLines";
            // 
            // chkUpdateExistingRows
            // 
            this.chkUpdateExistingRows.AutoSize = true;
            this.chkUpdateExistingRows.Location = new System.Drawing.Point(12, 114);
            this.chkUpdateExistingRows.Text = "Aktualizuj istniejące pozycje";
            this.chkUpdateExistingRows.UseVisualStyleBackColor = true;
            this.chkUpdateExistingRows.Name = "chkUpdateExistingRows";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 146);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 146);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(354, 181);
            this.Text = "Opcje importu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Load += new System.EventHandler(this.frmImportOptions_Load);
            this.Controls.Add(this.lblIdent);
            this.Controls.Add(this.cmbIdentColumn);
            this.Controls.Add(this.chkOmitZeroQty);
            this.Controls.Add(this.chkLocationsSeparateLines);
            this.Controls.Add(this.chkUpdateExistingRows);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmImportOptions";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblIdent;
        private System.Windows.Forms.ComboBox cmbIdentColumn;
        private System.Windows.Forms.CheckBox chkOmitZeroQty;
        private System.Windows.Forms.CheckBox chkLocationsSeparateLines;
        private System.Windows.Forms.CheckBox chkUpdateExistingRows;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
