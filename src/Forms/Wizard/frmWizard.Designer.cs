namespace magazyn.Forms.Wizard
{
    partial class frmWizard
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
            this.pnlWitaj = new System.Windows.Forms.Panel();
            this.lblWitaj = new System.Windows.Forms.Label();
            this.pnlUstawienia = new System.Windows.Forms.Panel();
            this.lblPricesMode = new System.Windows.Forms.Label();
            this.cmbPricesMode = new System.Windows.Forms.ComboBox();
            this.chkUseVAT = new System.Windows.Forms.CheckBox();
            this.lblMiejscaCeny = new System.Windows.Forms.Label();
            this.numMiejscaCeny = new System.Windows.Forms.NumericUpDown();
            this.lblMiejscaIlosci = new System.Windows.Forms.Label();
            this.numMiejscaIlosci = new System.Windows.Forms.NumericUpDown();
            this.lblMiejscaSumy = new System.Windows.Forms.Label();
            this.numMiejscaSumy = new System.Windows.Forms.NumericUpDown();
            this.pnlHaslo = new System.Windows.Forms.Panel();
            this.lblHasloInfo = new System.Windows.Forms.Label();
            this.lblHaslo = new System.Windows.Forms.Label();
            this.txtHaslo = new System.Windows.Forms.TextBox();
            this.lblHaslo2 = new System.Windows.Forms.Label();
            this.txtHaslo2 = new System.Windows.Forms.TextBox();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.SuspendLayout();
            // 
            // pnlWitaj
            // 
            this.pnlWitaj.Location = new System.Drawing.Point(12, 12);
            this.pnlWitaj.Name = "pnlWitaj";
            this.pnlWitaj.Size = new System.Drawing.Size(460, 220);
            this.pnlWitaj.TabIndex = 0;
            // 
            // lblWitaj
            // 
            this.lblWitaj.Location = new System.Drawing.Point(10, 10);
            this.lblWitaj.Name = "lblWitaj";
            this.lblWitaj.Size = new System.Drawing.Size(440, 120);
            this.lblWitaj.TabIndex = 1;
            this.pnlWitaj.Controls.Add(this.lblWitaj);
            // 
            // pnlUstawienia
            // 
            this.pnlUstawienia.Location = new System.Drawing.Point(12, 12);
            this.pnlUstawienia.Name = "pnlUstawienia";
            this.pnlUstawienia.Size = new System.Drawing.Size(460, 220);
            this.pnlUstawienia.TabIndex = 2;
            // 
            // lblPricesMode
            // 
            this.lblPricesMode.Location = new System.Drawing.Point(10, 13);
            this.lblPricesMode.Name = "lblPricesMode";
            this.lblPricesMode.Size = new System.Drawing.Size(200, 20);
            this.lblPricesMode.TabIndex = 3;
            this.lblPricesMode.Text = "Ceny na dokumentach:";
            this.pnlUstawienia.Controls.Add(this.lblPricesMode);
            // 
            // cmbPricesMode
            // 
            this.cmbPricesMode.Location = new System.Drawing.Point(220, 10);
            this.cmbPricesMode.Name = "cmbPricesMode";
            this.cmbPricesMode.Size = new System.Drawing.Size(120, 21);
            this.cmbPricesMode.TabIndex = 4;
            this.cmbPricesMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pnlUstawienia.Controls.Add(this.cmbPricesMode);
            // 
            // chkUseVAT
            // 
            this.chkUseVAT.Location = new System.Drawing.Point(10, 40);
            this.chkUseVAT.Name = "chkUseVAT";
            this.chkUseVAT.Size = new System.Drawing.Size(300, 20);
            this.chkUseVAT.TabIndex = 5;
            this.chkUseVAT.Text = "Firma jest płatnikiem VAT";
            this.pnlUstawienia.Controls.Add(this.chkUseVAT);
            // 
            // lblMiejscaCeny
            // 
            this.lblMiejscaCeny.Location = new System.Drawing.Point(10, 73);
            this.lblMiejscaCeny.Name = "lblMiejscaCeny";
            this.lblMiejscaCeny.Size = new System.Drawing.Size(200, 20);
            this.lblMiejscaCeny.TabIndex = 6;
            this.lblMiejscaCeny.Text = "Miejsca po przecinku dla cen:";
            this.pnlUstawienia.Controls.Add(this.lblMiejscaCeny);
            // 
            // numMiejscaCeny
            // 
            this.numMiejscaCeny.Location = new System.Drawing.Point(220, 70);
            this.numMiejscaCeny.Name = "numMiejscaCeny";
            this.numMiejscaCeny.Size = new System.Drawing.Size(60, 20);
            this.numMiejscaCeny.TabIndex = 7;
            this.numMiejscaCeny.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.pnlUstawienia.Controls.Add(this.numMiejscaCeny);
            // 
            // lblMiejscaIlosci
            // 
            this.lblMiejscaIlosci.Location = new System.Drawing.Point(10, 103);
            this.lblMiejscaIlosci.Name = "lblMiejscaIlosci";
            this.lblMiejscaIlosci.Size = new System.Drawing.Size(200, 20);
            this.lblMiejscaIlosci.TabIndex = 8;
            this.lblMiejscaIlosci.Text = "Miejsca po przecinku dla ilości:";
            this.pnlUstawienia.Controls.Add(this.lblMiejscaIlosci);
            // 
            // numMiejscaIlosci
            // 
            this.numMiejscaIlosci.Location = new System.Drawing.Point(220, 100);
            this.numMiejscaIlosci.Name = "numMiejscaIlosci";
            this.numMiejscaIlosci.Size = new System.Drawing.Size(60, 20);
            this.numMiejscaIlosci.TabIndex = 9;
            this.numMiejscaIlosci.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.pnlUstawienia.Controls.Add(this.numMiejscaIlosci);
            // 
            // lblMiejscaSumy
            // 
            this.lblMiejscaSumy.Location = new System.Drawing.Point(10, 133);
            this.lblMiejscaSumy.Name = "lblMiejscaSumy";
            this.lblMiejscaSumy.Size = new System.Drawing.Size(200, 20);
            this.lblMiejscaSumy.TabIndex = 10;
            this.lblMiejscaSumy.Text = "Miejsca po przecinku dla sum:";
            this.pnlUstawienia.Controls.Add(this.lblMiejscaSumy);
            // 
            // numMiejscaSumy
            // 
            this.numMiejscaSumy.Location = new System.Drawing.Point(220, 130);
            this.numMiejscaSumy.Name = "numMiejscaSumy";
            this.numMiejscaSumy.Size = new System.Drawing.Size(60, 20);
            this.numMiejscaSumy.TabIndex = 11;
            this.numMiejscaSumy.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.pnlUstawienia.Controls.Add(this.numMiejscaSumy);
            // 
            // pnlHaslo
            // 
            this.pnlHaslo.Location = new System.Drawing.Point(12, 12);
            this.pnlHaslo.Name = "pnlHaslo";
            this.pnlHaslo.Size = new System.Drawing.Size(460, 220);
            this.pnlHaslo.TabIndex = 12;
            // 
            // lblHasloInfo
            // 
            this.lblHasloInfo.Location = new System.Drawing.Point(10, 10);
            this.lblHasloInfo.Name = "lblHasloInfo";
            this.lblHasloInfo.Size = new System.Drawing.Size(440, 40);
            this.lblHasloInfo.TabIndex = 13;
            this.lblHasloInfo.Text = "Hasło administratora (puste: logowanie bez hasła):";
            this.pnlHaslo.Controls.Add(this.lblHasloInfo);
            // 
            // lblHaslo
            // 
            this.lblHaslo.Location = new System.Drawing.Point(10, 63);
            this.lblHaslo.Name = "lblHaslo";
            this.lblHaslo.Size = new System.Drawing.Size(150, 20);
            this.lblHaslo.TabIndex = 14;
            this.lblHaslo.Text = "Hasło:";
            this.pnlHaslo.Controls.Add(this.lblHaslo);
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new System.Drawing.Point(170, 60);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.Size = new System.Drawing.Size(200, 20);
            this.txtHaslo.TabIndex = 15;
            this.txtHaslo.UseSystemPasswordChar = true;
            this.pnlHaslo.Controls.Add(this.txtHaslo);
            // 
            // lblHaslo2
            // 
            this.lblHaslo2.Location = new System.Drawing.Point(10, 93);
            this.lblHaslo2.Name = "lblHaslo2";
            this.lblHaslo2.Size = new System.Drawing.Size(150, 20);
            this.lblHaslo2.TabIndex = 16;
            this.lblHaslo2.Text = "Powtórz hasło:";
            this.pnlHaslo.Controls.Add(this.lblHaslo2);
            // 
            // txtHaslo2
            // 
            this.txtHaslo2.Location = new System.Drawing.Point(170, 90);
            this.txtHaslo2.Name = "txtHaslo2";
            this.txtHaslo2.Size = new System.Drawing.Size(200, 20);
            this.txtHaslo2.TabIndex = 17;
            this.txtHaslo2.UseSystemPasswordChar = true;
            this.pnlHaslo.Controls.Add(this.txtHaslo2);
            // 
            // ucWizard1
            // 
            this.ucWizard1.Location = new System.Drawing.Point(106, 240);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 100;
            this.ucWizard1.Panel1 = this.pnlWitaj;
            this.ucWizard1.Panel2 = this.pnlUstawienia;
            this.ucWizard1.Panel3 = this.pnlHaslo;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            // 
            // frmWizard
            // 
            this.ClientSize = new System.Drawing.Size(484, 281);
            this.Controls.Add(this.pnlWitaj);
            this.Controls.Add(this.pnlUstawienia);
            this.Controls.Add(this.pnlHaslo);
            this.Controls.Add(this.ucWizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kreator ustawień";
            this.Load += new System.EventHandler(this.frmWizard_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlWitaj;
        private System.Windows.Forms.Label lblWitaj;
        private System.Windows.Forms.Panel pnlUstawienia;
        private System.Windows.Forms.Label lblPricesMode;
        private System.Windows.Forms.ComboBox cmbPricesMode;
        private System.Windows.Forms.CheckBox chkUseVAT;
        private System.Windows.Forms.Label lblMiejscaCeny;
        private System.Windows.Forms.NumericUpDown numMiejscaCeny;
        private System.Windows.Forms.Label lblMiejscaIlosci;
        private System.Windows.Forms.NumericUpDown numMiejscaIlosci;
        private System.Windows.Forms.Label lblMiejscaSumy;
        private System.Windows.Forms.NumericUpDown numMiejscaSumy;
        private System.Windows.Forms.Panel pnlHaslo;
        private System.Windows.Forms.Label lblHasloInfo;
        private System.Windows.Forms.Label lblHaslo;
        private System.Windows.Forms.TextBox txtHaslo;
        private System.Windows.Forms.Label lblHaslo2;
        private System.Windows.Forms.TextBox txtHaslo2;
        private magazyn.Forms.Wizard.ucWizard ucWizard1;
    }
}
