namespace magazyn.MIRALIO.UI.Dialogs
{
    partial class frmTemplates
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplates));
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grpNewTemplate = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtNewTemplate = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chlTemplates = new System.Windows.Forms.CheckedListBox();
            this.grpTemplates = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnJoin = new System.Windows.Forms.Button();
            this.chkDefaultInAllWarehouses = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpDocType = new System.Windows.Forms.GroupBox();
            this.chkDocType = new System.Windows.Forms.CheckBox();
            this.cmbDocType = new System.Windows.Forms.ComboBox();
            this.grpNewTemplate.SuspendLayout();
            this.grpTemplates.SuspendLayout();
            this.grpDocType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(236, 122);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "&Otwórz";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(236, 151);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Usuń";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpNewTemplate
            // 
            this.grpNewTemplate.Controls.Add(this.btnSave);
            this.grpNewTemplate.Controls.Add(this.txtNewTemplate);
            this.grpNewTemplate.Location = new System.Drawing.Point(12, 249);
            this.grpNewTemplate.Name = "grpNewTemplate";
            this.grpNewTemplate.Size = new System.Drawing.Size(319, 48);
            this.grpNewTemplate.TabIndex = 5;
            this.grpNewTemplate.TabStop = false;
            this.grpNewTemplate.Text = "Lub podaj nazwę nowego szablonu:";
            this.grpNewTemplate.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(236, 17);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtNewTemplate
            // 
            this.txtNewTemplate.Location = new System.Drawing.Point(7, 19);
            this.txtNewTemplate.Name = "txtNewTemplate";
            this.txtNewTemplate.Size = new System.Drawing.Size(223, 20);
            this.txtNewTemplate.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "A&nuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chlTemplates
            // 
            this.chlTemplates.FormattingEnabled = true;
            this.chlTemplates.Location = new System.Drawing.Point(7, 19);
            this.chlTemplates.Name = "chlTemplates";
            this.chlTemplates.Size = new System.Drawing.Size(223, 184);
            this.chlTemplates.TabIndex = 1;
            this.chlTemplates.SelectedIndexChanged += new System.EventHandler(this.chlTemplates_SelectedIndexChanged);
            this.chlTemplates.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlTemplates_ItemCheck);
            this.chlTemplates.DoubleClick += new System.EventHandler(this.chlTemplates_DoubleClick);
            // 
            // grpTemplates
            // 
            this.grpTemplates.Controls.Add(this.lblInfo);
            this.grpTemplates.Controls.Add(this.btnJoin);
            this.grpTemplates.Controls.Add(this.chkDefaultInAllWarehouses);
            this.grpTemplates.Controls.Add(this.chlTemplates);
            this.grpTemplates.Controls.Add(this.btnCancel);
            this.grpTemplates.Controls.Add(this.btnDelete);
            this.grpTemplates.Controls.Add(this.btnOpen);
            this.grpTemplates.Location = new System.Drawing.Point(12, 11);
            this.grpTemplates.Name = "grpTemplates";
            this.grpTemplates.Size = new System.Drawing.Size(319, 232);
            this.grpTemplates.TabIndex = 7;
            this.grpTemplates.TabStop = false;
            this.grpTemplates.Text = "Zapisane szablony:";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(236, 19);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(83, 71);
            this.lblInfo.TabIndex = 7;
            // 
            // btnJoin
            // 
            this.btnJoin.Location = new System.Drawing.Point(236, 93);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(75, 23);
            this.btnJoin.TabIndex = 6;
            this.btnJoin.Text = "Połącz";
            this.toolTip1.SetToolTip(this.btnJoin, "Połącz kilka szablonów w jeden szablon złożony");
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Visible = false;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // chkDefaultInAllWarehouses
            // 
            this.chkDefaultInAllWarehouses.AutoSize = true;
            this.chkDefaultInAllWarehouses.Location = new System.Drawing.Point(7, 209);
            this.chkDefaultInAllWarehouses.Name = "chkDefaultInAllWarehouses";
            this.chkDefaultInAllWarehouses.Size = new System.Drawing.Size(259, 17);
            this.chkDefaultInAllWarehouses.TabIndex = 5;
            this.chkDefaultInAllWarehouses.Text = "Ustaw jako domyślny we wszystkich magazynach";
            this.chkDefaultInAllWarehouses.UseVisualStyleBackColor = true;
            // 
            // grpDocType
            // 
            this.grpDocType.Controls.Add(this.cmbDocType);
            this.grpDocType.Controls.Add(this.chkDocType);
            this.grpDocType.Location = new System.Drawing.Point(12, 303);
            this.grpDocType.Name = "grpDocType";
            this.grpDocType.Size = new System.Drawing.Size(318, 46);
            this.grpDocType.TabIndex = 8;
            this.grpDocType.TabStop = false;
            // 
            // chkDocType
            // 
            this.chkDocType.AutoSize = true;
            this.chkDocType.Location = new System.Drawing.Point(7, 0);
            this.chkDocType.Name = "chkDocType";
            this.chkDocType.Size = new System.Drawing.Size(258, 17);
            this.chkDocType.TabIndex = 9;
            this.chkDocType.Text = "Przypisz szablon do określonego typu dokumentu";
            this.chkDocType.UseVisualStyleBackColor = true;
            this.chkDocType.CheckedChanged += new System.EventHandler(this.chkDocType_CheckedChanged);
            // 
            // cmbDocType
            // 
            this.cmbDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocType.FormattingEnabled = true;
            this.cmbDocType.Location = new System.Drawing.Point(7, 19);
            this.cmbDocType.Name = "cmbDocType";
            this.cmbDocType.Size = new System.Drawing.Size(304, 21);
            this.cmbDocType.TabIndex = 10;
            // 
            // frmTemplates
            // 
            this.AcceptButton = this.btnOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(342, 361);
            this.Controls.Add(this.grpDocType);
            this.Controls.Add(this.grpTemplates);
            this.Controls.Add(this.grpNewTemplate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemplates";
            this.Text = "Lista szablonów ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemplates_FormClosing);
            this.grpNewTemplate.ResumeLayout(false);
            this.grpNewTemplate.PerformLayout();
            this.grpTemplates.ResumeLayout(false);
            this.grpTemplates.PerformLayout();
            this.grpDocType.ResumeLayout(false);
            this.grpDocType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox grpNewTemplate;
        private System.Windows.Forms.TextBox txtNewTemplate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckedListBox chlTemplates;
        private System.Windows.Forms.GroupBox grpTemplates;
        private System.Windows.Forms.CheckBox chkDefaultInAllWarehouses;
        private System.Windows.Forms.Button btnJoin;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.GroupBox grpDocType;
        private System.Windows.Forms.ComboBox cmbDocType;
        private System.Windows.Forms.CheckBox chkDocType;
    }
}
