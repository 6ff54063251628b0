namespace magazyn.Forms.Settings
{
    partial class frmUICustomize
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
            this.chkShowMainToolBar = new System.Windows.Forms.CheckBox();
            this.chkShowTabBar = new System.Windows.Forms.CheckBox();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lbAvailable = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblToolbar = new System.Windows.Forms.Label();
            this.lbToolbar = new System.Windows.Forms.ListBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnAddSeparator = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkShowMainToolBar
            // 
            this.chkShowMainToolBar.Location = new System.Drawing.Point(12, 12);
            this.chkShowMainToolBar.AutoSize = true;
            this.chkShowMainToolBar.Name = "chkShowMainToolBar";
            this.chkShowMainToolBar.TabIndex = 0;
            this.chkShowMainToolBar.Text = "Pokazuj główny pasek narzędzi";
            // 
            // chkShowTabBar
            // 
            this.chkShowTabBar.Location = new System.Drawing.Point(12, 35);
            this.chkShowTabBar.AutoSize = true;
            this.chkShowTabBar.Name = "chkShowTabBar";
            this.chkShowTabBar.TabIndex = 1;
            this.chkShowTabBar.Text = "Pokazuj pasek zakładek (zaznaczenie pośrednie: domyślnie)";
            this.chkShowTabBar.ThreeState = true;
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(12, 65);
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.TabIndex = 2;
            this.lblAvailable.Text = "Dostępne funkcje:";
            // 
            // lbAvailable
            // 
            this.lbAvailable.Location = new System.Drawing.Point(12, 85);
            this.lbAvailable.Size = new System.Drawing.Size(300, 300);
            this.lbAvailable.Name = "lbAvailable";
            this.lbAvailable.TabIndex = 3;
            this.lbAvailable.HorizontalScrollbar = true;
            this.lbAvailable.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(322, 150);
            this.btnAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = ">";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(322, 180);
            this.btnRemove.Size = new System.Drawing.Size(40, 23);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "<";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblToolbar
            // 
            this.lblToolbar.Location = new System.Drawing.Point(372, 65);
            this.lblToolbar.AutoSize = true;
            this.lblToolbar.Name = "lblToolbar";
            this.lblToolbar.TabIndex = 6;
            this.lblToolbar.Text = "Przyciski paska narzędzi:";
            // 
            // lbToolbar
            // 
            this.lbToolbar.Location = new System.Drawing.Point(372, 85);
            this.lbToolbar.Size = new System.Drawing.Size(300, 300);
            this.lbToolbar.Name = "lbToolbar";
            this.lbToolbar.TabIndex = 7;
            this.lbToolbar.HorizontalScrollbar = true;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(682, 85);
            this.btnUp.Size = new System.Drawing.Size(100, 23);
            this.btnUp.Name = "btnUp";
            this.btnUp.TabIndex = 8;
            this.btnUp.Text = "W górę";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(682, 115);
            this.btnDown.Size = new System.Drawing.Size(100, 23);
            this.btnDown.Name = "btnDown";
            this.btnDown.TabIndex = 9;
            this.btnDown.Text = "W dół";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnAddSeparator
            // 
            this.btnAddSeparator.Location = new System.Drawing.Point(682, 145);
            this.btnAddSeparator.Size = new System.Drawing.Size(100, 23);
            this.btnAddSeparator.Name = "btnAddSeparator";
            this.btnAddSeparator.TabIndex = 10;
            this.btnAddSeparator.Text = "Separator";
            this.btnAddSeparator.Click += new System.EventHandler(this.btnAddSeparator_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(682, 175);
            this.btnDefault.Size = new System.Drawing.Size(100, 23);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.TabIndex = 11;
            this.btnDefault.Text = "Domyślne";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(626, 397);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(707, 397);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmUICustomize
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 432);
            this.Controls.Add(this.chkShowMainToolBar);
            this.Controls.Add(this.chkShowTabBar);
            this.Controls.Add(this.lblAvailable);
            this.Controls.Add(this.lbAvailable);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblToolbar);
            this.Controls.Add(this.lbToolbar);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnAddSeparator);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUICustomize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dostosuj interfejs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkShowMainToolBar;
        private System.Windows.Forms.CheckBox chkShowTabBar;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.ListBox lbAvailable;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label lblToolbar;
        private System.Windows.Forms.ListBox lbToolbar;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnAddSeparator;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
