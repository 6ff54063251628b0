namespace magazyn.Forms.Users
{
    partial class frmEditUser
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
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword2 = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.lblPasswordInfo = new System.Windows.Forms.Label();
            this.lblRole = new System.Windows.Forms.Label();
            this.cmbRole = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.lblWarehouses = new System.Windows.Forms.Label();
            this.clbWarehouses = new System.Windows.Forms.CheckedListBox();
            this.mnuWarehouses = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nazwa użytkownika:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(140, 12);
            this.txtName.Size = new System.Drawing.Size(180, 20);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            this.txtName.MaxLength = 200;
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(12, 42);
            this.lblLogin.AutoSize = true;
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.TabIndex = 2;
            this.lblLogin.Text = "Login:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(140, 39);
            this.txtLogin.Size = new System.Drawing.Size(180, 20);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.TabIndex = 3;
            this.txtLogin.MaxLength = 50;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 69);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Hasło:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(140, 66);
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword2
            // 
            this.lblPassword2.Location = new System.Drawing.Point(12, 96);
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.TabIndex = 6;
            this.lblPassword2.Text = "Powtórz hasło:";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Location = new System.Drawing.Point(140, 93);
            this.txtPassword2.Size = new System.Drawing.Size(180, 20);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.TabIndex = 7;
            this.txtPassword2.UseSystemPasswordChar = true;
            // 
            // lblPasswordInfo
            // 
            this.lblPasswordInfo.Location = new System.Drawing.Point(12, 118);
            this.lblPasswordInfo.AutoSize = true;
            this.lblPasswordInfo.Name = "lblPasswordInfo";
            this.lblPasswordInfo.TabIndex = 8;
            this.lblPasswordInfo.Text = "Puste pola hasła: hasło bez zmian.";
            this.lblPasswordInfo.Visible = false;
            // 
            // lblRole
            // 
            this.lblRole.Location = new System.Drawing.Point(12, 145);
            this.lblRole.AutoSize = true;
            this.lblRole.Name = "lblRole";
            this.lblRole.TabIndex = 9;
            this.lblRole.Text = "Rola:";
            // 
            // cmbRole
            // 
            this.cmbRole.Location = new System.Drawing.Point(140, 142);
            this.cmbRole.Size = new System.Drawing.Size(180, 21);
            this.cmbRole.Name = "cmbRole";
            this.cmbRole.TabIndex = 10;
            this.cmbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(12, 172);
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.TabIndex = 11;
            this.lblLanguage.Text = "Język interfejsu:";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Location = new System.Drawing.Point(140, 169);
            this.cmbLanguage.Size = new System.Drawing.Size(180, 21);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.TabIndex = 12;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkActive
            // 
            this.chkActive.Location = new System.Drawing.Point(140, 198);
            this.chkActive.AutoSize = true;
            this.chkActive.Name = "chkActive";
            this.chkActive.TabIndex = 13;
            this.chkActive.Text = "Aktywny";
            // 
            // lblWarehouses
            // 
            this.lblWarehouses.Location = new System.Drawing.Point(340, 15);
            this.lblWarehouses.AutoSize = true;
            this.lblWarehouses.Name = "lblWarehouses";
            this.lblWarehouses.TabIndex = 14;
            this.lblWarehouses.Text = "Uprawnienia użytkownika do magazynów:";
            // 
            // clbWarehouses
            // 
            this.clbWarehouses.Location = new System.Drawing.Point(340, 39);
            this.clbWarehouses.Size = new System.Drawing.Size(230, 184);
            this.clbWarehouses.Name = "clbWarehouses";
            this.clbWarehouses.TabIndex = 15;
            this.clbWarehouses.CheckOnClick = true;
            this.clbWarehouses.ContextMenuStrip = this.mnuWarehouses;
            // 
            // mnuWarehouses
            // 
            this.mnuWarehouses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuCheckAll, this.mnuUncheckAll });
            this.mnuWarehouses.Name = "mnuWarehouses";
            this.mnuWarehouses.TabIndex = 16;
            // 
            // mnuCheckAll
            // 
            this.mnuCheckAll.Name = "mnuCheckAll";
            this.mnuCheckAll.Text = "&Zaznacz wszystkie";
            this.mnuCheckAll.Click += new System.EventHandler(this.mnuCheckAll_Click);
            // 
            // mnuUncheckAll
            // 
            this.mnuUncheckAll.Name = "mnuUncheckAll";
            this.mnuUncheckAll.Text = "&Odznacz wszystkie";
            this.mnuUncheckAll.Click += new System.EventHandler(this.mnuUncheckAll_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(414, 235);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(495, 235);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmEditUser
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 270);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword2);
            this.Controls.Add(this.txtPassword2);
            this.Controls.Add(this.lblPasswordInfo);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.cmbRole);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.lblWarehouses);
            this.Controls.Add(this.clbWarehouses);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Użytkownik";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword2;
        private System.Windows.Forms.TextBox txtPassword2;
        private System.Windows.Forms.Label lblPasswordInfo;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.ComboBox cmbRole;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.Label lblWarehouses;
        private System.Windows.Forms.CheckedListBox clbWarehouses;
        private System.Windows.Forms.ContextMenuStrip mnuWarehouses;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckAll;
        private System.Windows.Forms.ToolStripMenuItem mnuUncheckAll;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
