namespace magazyn.Forms.DedicatedReports
{
    partial class frmDedicatedReportWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedicatedReportWizard));
            this.pnlQueries = new System.Windows.Forms.Panel();
            this.lbQueries = new System.Windows.Forms.ListBox();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.pnlColumns = new System.Windows.Forms.Panel();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lbColumns = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlGroupableColumns = new System.Windows.Forms.Panel();
            this.cmbAgregateFunction = new System.Windows.Forms.ComboBox();
            this.lblAgregateFunction = new System.Windows.Forms.Label();
            this.lbGroupableColumns = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkGroup = new System.Windows.Forms.CheckBox();
            this.btnGrouppedColumnDown = new System.Windows.Forms.Button();
            this.btnGrouppedColumnUp = new System.Windows.Forms.Button();
            this.pnlSearchableColumns = new System.Windows.Forms.Panel();
            this.btnOrderDown = new System.Windows.Forms.Button();
            this.btnOrderUp = new System.Windows.Forms.Button();
            this.lbSearchableColumns = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.pnlName = new System.Windows.Forms.Panel();
            this.chkOpenReport = new System.Windows.Forms.CheckBox();
            this.chkOnlyCurrentWarehouse = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbLormenexColumn = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlQueries.SuspendLayout();
            this.pnlColumns.SuspendLayout();
            this.pnlGroupableColumns.SuspendLayout();
            this.pnlSearchableColumns.SuspendLayout();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlQueries
            // 
            this.pnlQueries.Controls.Add(this.lbQueries);
            this.pnlQueries.Controls.Add(this.lblQuestion2);
            this.pnlQueries.Location = new System.Drawing.Point(1000, 1000);
            this.pnlQueries.Name = "pnlQueries";
            this.pnlQueries.Size = new System.Drawing.Size(5, 5);
            this.pnlQueries.TabIndex = 2;
            // 
            // lbQueries
            // 
            this.lbQueries.FormattingEnabled = true;
            this.lbQueries.Location = new System.Drawing.Point(96, 63);
            this.lbQueries.Name = "lbQueries";
            this.lbQueries.Size = new System.Drawing.Size(373, 238);
            this.lbQueries.TabIndex = 2;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(30, 20);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Proszę wybrać zapytanie bazowe dla generowanego raportu:";
            // 
            // pnlColumns
            // 
            this.pnlColumns.Controls.Add(this.btnDeselectAll);
            this.pnlColumns.Controls.Add(this.btnSelectAll);
            this.pnlColumns.Controls.Add(this.lbColumns);
            this.pnlColumns.Controls.Add(this.label1);
            this.pnlColumns.Location = new System.Drawing.Point(1000, 1000);
            this.pnlColumns.Name = "pnlColumns";
            this.pnlColumns.Size = new System.Drawing.Size(585, 338);
            this.pnlColumns.TabIndex = 3;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(327, 283);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(120, 23);
            this.btnDeselectAll.TabIndex = 4;
            this.btnDeselectAll.Text = "Odznacz wszystkie";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(109, 283);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(124, 23);
            this.btnSelectAll.TabIndex = 3;
            this.btnSelectAll.Text = "Zaznacz wszystkie";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lbColumns
            // 
            this.lbColumns.CheckOnClick = true;
            this.lbColumns.FormattingEnabled = true;
            this.lbColumns.Location = new System.Drawing.Point(109, 63);
            this.lbColumns.Name = "lbColumns";
            this.lbColumns.Size = new System.Drawing.Size(338, 214);
            this.lbColumns.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(30, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(506, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = "Proszę wybrać kolumny które mają być widoczne w raporcie dedykowanym";
            // 
            // pnlGroupableColumns
            // 
            this.pnlGroupableColumns.Controls.Add(this.cmbAgregateFunction);
            this.pnlGroupableColumns.Controls.Add(this.lblAgregateFunction);
            this.pnlGroupableColumns.Controls.Add(this.lbGroupableColumns);
            this.pnlGroupableColumns.Controls.Add(this.label2);
            this.pnlGroupableColumns.Controls.Add(this.chkGroup);
            this.pnlGroupableColumns.Controls.Add(this.btnGrouppedColumnDown);
            this.pnlGroupableColumns.Controls.Add(this.btnGrouppedColumnUp);
            this.pnlGroupableColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGroupableColumns.Location = new System.Drawing.Point(0, 0);
            this.pnlGroupableColumns.Name = "pnlGroupableColumns";
            this.pnlGroupableColumns.Size = new System.Drawing.Size(585, 338);
            this.pnlGroupableColumns.TabIndex = 4;
            // 
            // cmbAgregateFunction
            // 
            this.cmbAgregateFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgregateFunction.FormattingEnabled = true;
            this.cmbAgregateFunction.Items.AddRange(new object[] {
            "",
            "AVG",
            "COUNT",
            "MIN",
            "MAX",
            "SUM"});
            this.cmbAgregateFunction.Location = new System.Drawing.Point(123, 299);
            this.cmbAgregateFunction.Name = "cmbAgregateFunction";
            this.cmbAgregateFunction.Size = new System.Drawing.Size(121, 21);
            this.cmbAgregateFunction.TabIndex = 10;
            this.cmbAgregateFunction.SelectedIndexChanged += new System.EventHandler(this.cmbAgregateFunction_SelectedIndexChanged);
            // 
            // lblAgregateFunction
            // 
            this.lblAgregateFunction.AutoSize = true;
            this.lblAgregateFunction.Location = new System.Drawing.Point(120, 283);
            this.lblAgregateFunction.Name = "lblAgregateFunction";
            this.lblAgregateFunction.Size = new System.Drawing.Size(143, 13);
            this.lblAgregateFunction.TabIndex = 9;
            this.lblAgregateFunction.Text = "Metoda grupowania kolumny";
            // 
            // lbGroupableColumns
            // 
            this.lbGroupableColumns.FormattingEnabled = true;
            this.lbGroupableColumns.Location = new System.Drawing.Point(123, 62);
            this.lbGroupableColumns.Name = "lbGroupableColumns";
            this.lbGroupableColumns.Size = new System.Drawing.Size(338, 212);
            this.lbGroupableColumns.TabIndex = 8;
            this.lbGroupableColumns.SelectedIndexChanged += new System.EventHandler(this.lbGroupableColumns_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Kolejność grupowania wyników:";
            // 
            // chkGroup
            // 
            this.chkGroup.AutoSize = true;
            this.chkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkGroup.Location = new System.Drawing.Point(33, 19);
            this.chkGroup.Name = "chkGroup";
            this.chkGroup.Size = new System.Drawing.Size(346, 17);
            this.chkGroup.TabIndex = 6;
            this.chkGroup.Text = "Włącz grupowanie wartości zwracanych przez zapytanie";
            this.chkGroup.UseVisualStyleBackColor = true;
            this.chkGroup.CheckedChanged += new System.EventHandler(this.chkGroup_CheckedChanged);
            // 
            // btnGrouppedColumnDown
            // 
            this.btnGrouppedColumnDown.Image = global::magazyn.Properties.Resources.buttonDown_Image;
            this.btnGrouppedColumnDown.Location = new System.Drawing.Point(467, 253);
            this.btnGrouppedColumnDown.Name = "btnGrouppedColumnDown";
            this.btnGrouppedColumnDown.Size = new System.Drawing.Size(30, 23);
            this.btnGrouppedColumnDown.TabIndex = 5;
            this.btnGrouppedColumnDown.UseVisualStyleBackColor = true;
            this.btnGrouppedColumnDown.Click += new System.EventHandler(this.btnGrouppedColumnDown_Click);
            // 
            // btnGrouppedColumnUp
            // 
            this.btnGrouppedColumnUp.Image = global::magazyn.Properties.Resources.buttonUp_Image;
            this.btnGrouppedColumnUp.Location = new System.Drawing.Point(467, 63);
            this.btnGrouppedColumnUp.Name = "btnGrouppedColumnUp";
            this.btnGrouppedColumnUp.Size = new System.Drawing.Size(30, 23);
            this.btnGrouppedColumnUp.TabIndex = 4;
            this.btnGrouppedColumnUp.UseVisualStyleBackColor = true;
            this.btnGrouppedColumnUp.Click += new System.EventHandler(this.btnGrouppedColumnUp_Click);
            // 
            // pnlSearchableColumns
            // 
            this.pnlSearchableColumns.Controls.Add(this.btnOrderDown);
            this.pnlSearchableColumns.Controls.Add(this.btnOrderUp);
            this.pnlSearchableColumns.Controls.Add(this.lbSearchableColumns);
            this.pnlSearchableColumns.Controls.Add(this.label3);
            this.pnlSearchableColumns.Location = new System.Drawing.Point(1000, 1000);
            this.pnlSearchableColumns.Name = "pnlSearchableColumns";
            this.pnlSearchableColumns.Size = new System.Drawing.Size(585, 338);
            this.pnlSearchableColumns.TabIndex = 5;
            // 
            // btnOrderDown
            // 
            this.btnOrderDown.Image = global::magazyn.Properties.Resources.buttonDown_Image;
            this.btnOrderDown.Location = new System.Drawing.Point(467, 253);
            this.btnOrderDown.Name = "btnOrderDown";
            this.btnOrderDown.Size = new System.Drawing.Size(30, 23);
            this.btnOrderDown.TabIndex = 7;
            this.btnOrderDown.UseVisualStyleBackColor = true;
            this.btnOrderDown.Click += new System.EventHandler(this.btnOrderDown_Click);
            // 
            // btnOrderUp
            // 
            this.btnOrderUp.Image = global::magazyn.Properties.Resources.buttonUp_Image;
            this.btnOrderUp.Location = new System.Drawing.Point(467, 62);
            this.btnOrderUp.Name = "btnOrderUp";
            this.btnOrderUp.Size = new System.Drawing.Size(30, 23);
            this.btnOrderUp.TabIndex = 6;
            this.btnOrderUp.UseVisualStyleBackColor = true;
            this.btnOrderUp.Click += new System.EventHandler(this.btnOrderUp_Click);
            // 
            // lbSearchableColumns
            // 
            this.lbSearchableColumns.CheckOnClick = true;
            this.lbSearchableColumns.FormattingEnabled = true;
            this.lbSearchableColumns.Location = new System.Drawing.Point(123, 62);
            this.lbSearchableColumns.Name = "lbSearchableColumns";
            this.lbSearchableColumns.Size = new System.Drawing.Size(338, 214);
            this.lbSearchableColumns.TabIndex = 4;
            this.lbSearchableColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbSearchableColumns_ItemCheck);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(30, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 40);
            this.label3.TabIndex = 1;
            this.label3.Text = "Proszę zaznaczyć kolumny dla których ma zostać utworzone pole wyszukiwania oraz us" +
    "talić kolejność wyświetlania kolumn:";
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.Controls.Add(this.pictureBox1);
            this.panelLogo.Controls.Add(this.lblTitle1);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(3, 3);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(585, 62);
            this.panelLogo.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(485, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 62);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle1.Location = new System.Drawing.Point(12, 23);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(294, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Generowanie raportów dedykowanych";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ucWizard1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLogo, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(591, 449);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Zakończ";
            this.ucWizard1.Location = new System.Drawing.Point(222, 415);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 3;
            this.ucWizard1.Panel1 = this.pnlQueries;
            this.ucWizard1.Panel2 = this.pnlColumns;
            this.ucWizard1.Panel3 = this.pnlGroupableColumns;
            this.ucWizard1.Panel4 = this.pnlSearchableColumns;
            this.ucWizard1.Panel5 = this.pnlName;
            this.ucWizard1.Panel6 = null;
            this.ucWizard1.Panel7 = null;
            this.ucWizard1.Panel8 = null;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.chkOpenReport);
            this.pnlName.Controls.Add(this.chkOnlyCurrentWarehouse);
            this.pnlName.Controls.Add(this.label5);
            this.pnlName.Controls.Add(this.cmbLormenexColumn);
            this.pnlName.Controls.Add(this.label4);
            this.pnlName.Controls.Add(this.txtName);
            this.pnlName.Location = new System.Drawing.Point(1000, 1000);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(5, 5);
            this.pnlName.TabIndex = 6;
            // 
            // chkOpenReport
            // 
            this.chkOpenReport.AutoSize = true;
            this.chkOpenReport.Checked = true;
            this.chkOpenReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpenReport.Location = new System.Drawing.Point(255, 208);
            this.chkOpenReport.Name = "chkOpenReport";
            this.chkOpenReport.Size = new System.Drawing.Size(209, 17);
            this.chkOpenReport.TabIndex = 5;
            this.chkOpenReport.Text = "Otwórz raport po zakończeniu kreatora";
            this.chkOpenReport.UseVisualStyleBackColor = true;
            // 
            // chkOnlyCurrentWarehouse
            // 
            this.chkOnlyCurrentWarehouse.AutoSize = true;
            this.chkOnlyCurrentWarehouse.Location = new System.Drawing.Point(255, 185);
            this.chkOnlyCurrentWarehouse.Name = "chkOnlyCurrentWarehouse";
            this.chkOnlyCurrentWarehouse.Size = new System.Drawing.Size(218, 17);
            this.chkOnlyCurrentWarehouse.TabIndex = 4;
            this.chkOnlyCurrentWarehouse.Text = "Ogranicz wyniki do bieżącego magazynu";
            this.chkOnlyCurrentWarehouse.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(33, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(216, 19);
            this.label5.TabIndex = 3;
            this.label5.Text = "Szybkie wyszukiwanie po kolumnie:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLormenexColumn
            // 
            this.cmbLormenexColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLormenexColumn.FormattingEnabled = true;
            this.cmbLormenexColumn.Location = new System.Drawing.Point(255, 124);
            this.cmbLormenexColumn.Name = "cmbLormenexColumn";
            this.cmbLormenexColumn.Size = new System.Drawing.Size(281, 21);
            this.cmbLormenexColumn.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(33, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(216, 19);
            this.label4.TabIndex = 1;
            this.label4.Text = "Nazwa raportu:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(255, 97);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(281, 20);
            this.txtName.TabIndex = 0;
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlName);
            this.pnlParent.Controls.Add(this.pnlQueries);
            this.pnlParent.Controls.Add(this.pnlColumns);
            this.pnlParent.Controls.Add(this.pnlSearchableColumns);
            this.pnlParent.Controls.Add(this.pnlGroupableColumns);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 71);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(585, 338);
            this.pnlParent.TabIndex = 1;
            // 
            // frmDedicatedReportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 449);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDedicatedReportWizard";
            this.Text = "Generowanie raportów dedykowanych";
            this.Load += new System.EventHandler(this.frmDedicatedReportWizard_Load);
            this.pnlQueries.ResumeLayout(false);
            this.pnlColumns.ResumeLayout(false);
            this.pnlGroupableColumns.ResumeLayout(false);
            this.pnlGroupableColumns.PerformLayout();
            this.pnlSearchableColumns.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.Panel pnlQueries;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.ListBox lbQueries;
        private System.Windows.Forms.Panel pnlColumns;
        private System.Windows.Forms.CheckedListBox lbColumns;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlGroupableColumns;
        private System.Windows.Forms.Panel pnlSearchableColumns;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnGrouppedColumnDown;
        private System.Windows.Forms.Button btnGrouppedColumnUp;
        private System.Windows.Forms.CheckedListBox lbSearchableColumns;
        private System.Windows.Forms.ComboBox cmbAgregateFunction;
        private System.Windows.Forms.Label lblAgregateFunction;
        private System.Windows.Forms.ListBox lbGroupableColumns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkGroup;
        private System.Windows.Forms.Panel pnlName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbLormenexColumn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkOnlyCurrentWarehouse;
        private System.Windows.Forms.CheckBox chkOpenReport;
        private System.Windows.Forms.Button btnOrderDown;
        private System.Windows.Forms.Button btnOrderUp;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSelectAll;
    }
}
