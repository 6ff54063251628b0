namespace magazyn
{
    partial class frmOProgramie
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

        private void InitializeComponent()
        {
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblKlucz = new System.Windows.Forms.Label();
            this.txtKlucz = new System.Windows.Forms.TextBox();
            this.btnAktywuj = new System.Windows.Forms.Button();
            this.btnZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(12, 12);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(400, 200);
            this.txtInfo.TabIndex = 0;
            // 
            // lblKlucz
            // 
            this.lblKlucz.AutoSize = true;
            this.lblKlucz.Location = new System.Drawing.Point(12, 225);
            this.lblKlucz.Name = "lblKlucz";
            this.lblKlucz.TabIndex = 1;
            this.lblKlucz.Text = "Klucz licencji:";
            // 
            // txtKlucz
            // 
            this.txtKlucz.Location = new System.Drawing.Point(100, 222);
            this.txtKlucz.Name = "txtKlucz";
            this.txtKlucz.Size = new System.Drawing.Size(219, 20);
            this.txtKlucz.TabIndex = 2;
            // 
            // btnAktywuj
            // 
            this.btnAktywuj.Location = new System.Drawing.Point(325, 220);
            this.btnAktywuj.Name = "btnAktywuj";
            this.btnAktywuj.Size = new System.Drawing.Size(87, 23);
            this.btnAktywuj.TabIndex = 3;
            this.btnAktywuj.Text = "Zapisz klucz";
            this.btnAktywuj.Click += new System.EventHandler(this.btnAktywuj_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZamknij.Location = new System.Drawing.Point(297, 255);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(115, 23);
            this.btnZamknij.TabIndex = 4;
            this.btnZamknij.Text = "Zamknij";
            // 
            // frmOProgramie
            // 
            this.CancelButton = this.btnZamknij;
            this.ClientSize = new System.Drawing.Size(424, 290);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.lblKlucz);
            this.Controls.Add(this.txtKlucz);
            this.Controls.Add(this.btnAktywuj);
            this.Controls.Add(this.btnZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOProgramie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "O programie";
            this.Load += new System.EventHandler(this.frmOProgramie_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOProgramie_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblKlucz;
        private System.Windows.Forms.TextBox txtKlucz;
        private System.Windows.Forms.Button btnAktywuj;
        private System.Windows.Forms.Button btnZamknij;
    }
}
