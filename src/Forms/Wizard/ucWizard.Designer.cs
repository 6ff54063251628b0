namespace magazyn.Forms.Wizard
{
    partial class ucWizard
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
            this.btnWstecz = new System.Windows.Forms.Button();
            this.btnDalej = new System.Windows.Forms.Button();
            this.btnZakoncz = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnWstecz
            // 
            this.btnWstecz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWstecz.Location = new System.Drawing.Point(3, 4);
            this.btnWstecz.Name = "btnWstecz";
            this.btnWstecz.Size = new System.Drawing.Size(90, 23);
            this.btnWstecz.TabIndex = 0;
            this.btnWstecz.Text = "< Wstecz";
            this.btnWstecz.Click += new System.EventHandler(this.btnWstecz_Click);
            // 
            // btnDalej
            // 
            this.btnDalej.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDalej.Location = new System.Drawing.Point(99, 4);
            this.btnDalej.Name = "btnDalej";
            this.btnDalej.Size = new System.Drawing.Size(90, 23);
            this.btnDalej.TabIndex = 1;
            this.btnDalej.Text = "Dalej >";
            this.btnDalej.Click += new System.EventHandler(this.btnDalej_Click);
            // 
            // btnZakoncz
            // 
            this.btnZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZakoncz.Location = new System.Drawing.Point(195, 4);
            this.btnZakoncz.Name = "btnZakoncz";
            this.btnZakoncz.Size = new System.Drawing.Size(168, 23);
            this.btnZakoncz.TabIndex = 2;
            this.btnZakoncz.Text = "Zakończ";
            this.btnZakoncz.Click += new System.EventHandler(this.btnZakoncz_Click);
            // 
            // ucWizard
            // 
            this.Controls.Add(this.btnWstecz);
            this.Controls.Add(this.btnDalej);
            this.Controls.Add(this.btnZakoncz);
            this.Name = "ucWizard";
            this.Size = new System.Drawing.Size(366, 31);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnWstecz;
        private System.Windows.Forms.Button btnDalej;
        private System.Windows.Forms.Button btnZakoncz;
    }
}
