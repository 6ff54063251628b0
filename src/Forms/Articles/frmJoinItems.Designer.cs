namespace magazyn.Forms.Articles
{
    partial class frmJoinItems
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
            this.lstTargets = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Size = new System.Drawing.Size(360, 32);
            this.lblInfo.Text = "Wybierz towar, który pozostanie po połączeniu. Pozostałe zaznaczone towary zostaną z nim połączone:";
            this.lblInfo.Name = "lblInfo";
            // 
            // lstTargets
            // 
            this.lstTargets.Location = new System.Drawing.Point(12, 44);
            this.lstTargets.Size = new System.Drawing.Size(360, 168);
            this.lstTargets.IntegralHeight = false;
            this.lstTargets.Name = "lstTargets";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 224);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "Połącz";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 224);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmJoinItems
            // 
            this.ClientSize = new System.Drawing.Size(384, 259);
            this.Text = "Łączenie towarów";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstTargets);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmJoinItems";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ListBox lstTargets;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
