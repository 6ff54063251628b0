namespace magazyn.Forms.Documents.WarehouseTransfer
{
    partial class frmApproveDocumentQuestion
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnAddNegative = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnShowList = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(480, 50);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(12, 72);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(150, 23);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Dodaj brakujące towary";
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            // 
            // btnAddNegative
            // 
            this.btnAddNegative.Location = new System.Drawing.Point(168, 72);
            this.btnAddNegative.Name = "btnAddNegative";
            this.btnAddNegative.Size = new System.Drawing.Size(160, 23);
            this.btnAddNegative.TabIndex = 1;
            this.btnAddNegative.Text = "Dodaj towary również ujemnie";
            this.btnAddNegative.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(334, 72);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(158, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "Zatwierdź bez dodawania";
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            // 
            // btnShowList
            // 
            this.btnShowList.Location = new System.Drawing.Point(12, 101);
            this.btnShowList.Name = "btnShowList";
            this.btnShowList.Size = new System.Drawing.Size(150, 23);
            this.btnShowList.TabIndex = 3;
            this.btnShowList.Text = "Zobacz listę";
            this.btnShowList.DialogResult = System.Windows.Forms.DialogResult.Retry;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(417, 101);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmApproveDocumentQuestion
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(504, 136);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnAddNegative);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnShowList);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmApproveDocumentQuestion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zatwierdzanie dokumentu";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnAddNegative;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnShowList;
        private System.Windows.Forms.Button btnCancel;
    }
}
