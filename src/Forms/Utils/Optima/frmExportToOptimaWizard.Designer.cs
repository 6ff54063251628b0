namespace magazyn.Forms.Utils.Optima
{
    partial class frmExportToOptimaWizard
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
            this.lblWarehouses = new System.Windows.Forms.Label();
            this.clbWarehouses = new System.Windows.Forms.CheckedListBox();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lblSrcDbId = new System.Windows.Forms.Label();
            this.txtSrcDbId = new System.Windows.Forms.TextBox();
            this.lblDstDbId = new System.Windows.Forms.Label();
            this.txtDstDbId = new System.Windows.Forms.TextBox();
            this.lblModule = new System.Windows.Forms.Label();
            this.txtModule = new System.Windows.Forms.TextBox();
            this.lblRegister = new System.Windows.Forms.Label();
            this.txtRegister = new System.Windows.Forms.TextBox();
            this.chkAllAccounts = new System.Windows.Forms.CheckBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWarehouses
            // 
            this.lblWarehouses.AutoSize = true;
            this.lblWarehouses.Location = new System.Drawing.Point(12, 12);
            this.lblWarehouses.Text = "Magazyny:";
            this.lblWarehouses.Name = "lblWarehouses";
            // 
            // clbWarehouses
            // 
            this.clbWarehouses.Location = new System.Drawing.Point(12, 30);
            this.clbWarehouses.Size = new System.Drawing.Size(200, 130);
            this.clbWarehouses.CheckOnClick = true;
            this.clbWarehouses.IntegralHeight = false;
            this.clbWarehouses.Name = "clbWarehouses";
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(230, 33);
            this.lblDateFrom.Text = "Faktury od:";
            this.lblDateFrom.Name = "lblDateFrom";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(330, 30);
            this.dtpFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Name = "dtpFrom";
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Location = new System.Drawing.Point(230, 61);
            this.lblDateTo.Text = "do:";
            this.lblDateTo.Name = "lblDateTo";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(330, 58);
            this.dtpTo.Size = new System.Drawing.Size(120, 20);
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Name = "dtpTo";
            // 
            // lblSrcDbId
            // 
            this.lblSrcDbId.AutoSize = true;
            this.lblSrcDbId.Location = new System.Drawing.Point(230, 89);
            this.lblSrcDbId.Text = "ID bazy źródłowej:";
            this.lblSrcDbId.Name = "lblSrcDbId";
            // 
            // txtSrcDbId
            // 
            this.txtSrcDbId.Location = new System.Drawing.Point(330, 86);
            this.txtSrcDbId.Size = new System.Drawing.Size(120, 20);
            this.txtSrcDbId.Name = "txtSrcDbId";
            // 
            // lblDstDbId
            // 
            this.lblDstDbId.AutoSize = true;
            this.lblDstDbId.Location = new System.Drawing.Point(230, 117);
            this.lblDstDbId.Text = "ID bazy docelowej:";
            this.lblDstDbId.Name = "lblDstDbId";
            // 
            // txtDstDbId
            // 
            this.txtDstDbId.Location = new System.Drawing.Point(330, 114);
            this.txtDstDbId.Size = new System.Drawing.Size(120, 20);
            this.txtDstDbId.Name = "txtDstDbId";
            // 
            // lblModule
            // 
            this.lblModule.AutoSize = true;
            this.lblModule.Location = new System.Drawing.Point(230, 145);
            this.lblModule.Text = "Moduł:";
            this.lblModule.Name = "lblModule";
            // 
            // txtModule
            // 
            this.txtModule.Location = new System.Drawing.Point(330, 142);
            this.txtModule.Size = new System.Drawing.Size(120, 20);
            this.txtModule.Text = "Rejestr VAT";
            this.txtModule.Name = "txtModule";
            // 
            // lblRegister
            // 
            this.lblRegister.AutoSize = true;
            this.lblRegister.Location = new System.Drawing.Point(230, 173);
            this.lblRegister.Text = "Rejestr:";
            this.lblRegister.Name = "lblRegister";
            // 
            // txtRegister
            // 
            this.txtRegister.Location = new System.Drawing.Point(330, 170);
            this.txtRegister.Size = new System.Drawing.Size(120, 20);
            this.txtRegister.Text = "SPRZEDAŻ";
            this.txtRegister.Name = "txtRegister";
            // 
            // chkAllAccounts
            // 
            this.chkAllAccounts.AutoSize = true;
            this.chkAllAccounts.Location = new System.Drawing.Point(12, 202);
            this.chkAllAccounts.Text = "Eksportuj wszystkich odbiorców (nie tylko z faktur)";
            this.chkAllAccounts.UseVisualStyleBackColor = true;
            this.chkAllAccounts.Name = "chkAllAccounts";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 232);
            this.lblFile.Text = "Plik XML:";
            this.lblFile.Name = "lblFile";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(80, 229);
            this.txtFile.Size = new System.Drawing.Size(330, 20);
            this.txtFile.Name = "txtFile";
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(416, 228);
            this.btnFile.Size = new System.Drawing.Size(34, 23);
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            this.btnFile.Name = "btnFile";
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(12, 262);
            this.progress.Size = new System.Drawing.Size(438, 18);
            this.progress.Name = "progress";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(294, 292);
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.Text = "Eksportuj";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnExport.Name = "btnExport";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(375, 292);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Zamknij";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Name = "btnCancel";
            // 
            // frmExportToOptimaWizard
            // 
            this.ClientSize = new System.Drawing.Size(462, 327);
            this.Text = "Eksport faktur do Optima";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnExport;
            this.Load += new System.EventHandler(this.frmExportToOptimaWizard_Load);
            this.Controls.Add(this.lblWarehouses);
            this.Controls.Add(this.clbWarehouses);
            this.Controls.Add(this.lblDateFrom);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblDateTo);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.lblSrcDbId);
            this.Controls.Add(this.txtSrcDbId);
            this.Controls.Add(this.lblDstDbId);
            this.Controls.Add(this.txtDstDbId);
            this.Controls.Add(this.lblModule);
            this.Controls.Add(this.txtModule);
            this.Controls.Add(this.lblRegister);
            this.Controls.Add(this.txtRegister);
            this.Controls.Add(this.chkAllAccounts);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmExportToOptimaWizard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWarehouses;
        private System.Windows.Forms.CheckedListBox clbWarehouses;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label lblSrcDbId;
        private System.Windows.Forms.TextBox txtSrcDbId;
        private System.Windows.Forms.Label lblDstDbId;
        private System.Windows.Forms.TextBox txtDstDbId;
        private System.Windows.Forms.Label lblModule;
        private System.Windows.Forms.TextBox txtModule;
        private System.Windows.Forms.Label lblRegister;
        private System.Windows.Forms.TextBox txtRegister;
        private System.Windows.Forms.CheckBox chkAllAccounts;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
    }
}
