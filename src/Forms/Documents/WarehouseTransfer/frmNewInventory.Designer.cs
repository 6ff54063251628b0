namespace magazyn.Forms.Documents.WarehouseTransfer
{
	partial class frmNewInventory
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewInventory));
			this.gbInventory = new System.Windows.Forms.GroupBox();
			this.pnlSheets = new System.Windows.Forms.Panel();
			this.btnUncheckAll = new System.Windows.Forms.Button();
			this.btnCheckAll = new System.Windows.Forms.Button();
			this.chkPrevYear = new System.Windows.Forms.CheckBox();
			this.chkCurrentYear = new System.Windows.Forms.CheckBox();
			this.clbArticlesSheets = new System.Windows.Forms.CheckedListBox();
			this.chkSeparateLines = new System.Windows.Forms.CheckBox();
			this.rbArticlesListBased = new System.Windows.Forms.RadioButton();
			this.rbActualStateBased = new System.Windows.Forms.RadioButton();
			this.rbEmptyInventory = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.prgGenerating = new System.Windows.Forms.ProgressBar();
			this.btnBreak = new System.Windows.Forms.Button();
			this.lblProgress = new System.Windows.Forms.Label();
			this.rbInventory = new System.Windows.Forms.RadioButton();
			this.rbBO = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkNoTimeout = new System.Windows.Forms.CheckBox();
			this.gbInventory.SuspendLayout();
			this.pnlSheets.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbInventory
			// 
			this.gbInventory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbInventory.Controls.Add(this.pnlSheets);
			this.gbInventory.Controls.Add(this.chkSeparateLines);
			this.gbInventory.Controls.Add(this.rbArticlesListBased);
			this.gbInventory.Controls.Add(this.rbActualStateBased);
			this.gbInventory.Controls.Add(this.rbEmptyInventory);
			this.gbInventory.Location = new System.Drawing.Point(12, 85);
			this.gbInventory.Name = "gbInventory";
			this.gbInventory.Size = new System.Drawing.Size(434, 318);
			this.gbInventory.TabIndex = 2;
			this.gbInventory.TabStop = false;
			this.gbInventory.Text = "Wybór trybu tworzenia dokumentu";
			// 
			// pnlSheets
			// 
			this.pnlSheets.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlSheets.Controls.Add(this.btnUncheckAll);
			this.pnlSheets.Controls.Add(this.btnCheckAll);
			this.pnlSheets.Controls.Add(this.chkPrevYear);
			this.pnlSheets.Controls.Add(this.chkCurrentYear);
			this.pnlSheets.Controls.Add(this.clbArticlesSheets);
			this.pnlSheets.Location = new System.Drawing.Point(42, 114);
			this.pnlSheets.Name = "pnlSheets";
			this.pnlSheets.Size = new System.Drawing.Size(386, 198);
			this.pnlSheets.TabIndex = 11;
			// 
			// btnUncheckAll
			// 
			this.btnUncheckAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnUncheckAll.AutoSize = true;
			this.btnUncheckAll.Location = new System.Drawing.Point(157, 165);
			this.btnUncheckAll.Name = "btnUncheckAll";
			this.btnUncheckAll.Size = new System.Drawing.Size(107, 23);
			this.btnUncheckAll.TabIndex = 15;
			this.btnUncheckAll.Text = "Odznacz wszystkie";
			this.btnUncheckAll.UseVisualStyleBackColor = true;
			this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCheckAll.AutoSize = true;
			this.btnCheckAll.Location = new System.Drawing.Point(10, 165);
			this.btnCheckAll.Name = "btnCheckAll";
			this.btnCheckAll.Size = new System.Drawing.Size(106, 23);
			this.btnCheckAll.TabIndex = 14;
			this.btnCheckAll.Text = "Zaznacz wszystkie";
			this.btnCheckAll.UseVisualStyleBackColor = true;
			this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// chkPrevYear
			// 
			this.chkPrevYear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.chkPrevYear.AutoSize = true;
			this.chkPrevYear.Location = new System.Drawing.Point(270, 28);
			this.chkPrevYear.Name = "chkPrevYear";
			this.chkPrevYear.Size = new System.Drawing.Size(90, 17);
			this.chkPrevYear.TabIndex = 13;
			this.chkPrevYear.Text = "poprzedni rok";
			this.chkPrevYear.UseVisualStyleBackColor = true;
			this.chkPrevYear.CheckedChanged += new System.EventHandler(this.chkPrevYear_CheckedChanged);
			// 
			// chkCurrentYear
			// 
			this.chkCurrentYear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.chkCurrentYear.AutoSize = true;
			this.chkCurrentYear.Location = new System.Drawing.Point(270, 5);
			this.chkCurrentYear.Name = "chkCurrentYear";
			this.chkCurrentYear.Size = new System.Drawing.Size(80, 17);
			this.chkCurrentYear.TabIndex = 12;
			this.chkCurrentYear.Text = "bieżący rok";
			this.chkCurrentYear.UseVisualStyleBackColor = true;
			this.chkCurrentYear.CheckedChanged += new System.EventHandler(this.chkCurrentYear_CheckedChanged);
			// 
			// clbArticlesSheets
			// 
			this.clbArticlesSheets.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.clbArticlesSheets.CheckOnClick = true;
			this.clbArticlesSheets.FormattingEnabled = true;
			this.clbArticlesSheets.Location = new System.Drawing.Point(10, 5);
			this.clbArticlesSheets.Name = "clbArticlesSheets";
			this.clbArticlesSheets.Size = new System.Drawing.Size(254, 154);
			this.clbArticlesSheets.TabIndex = 11;
			// 
			// chkSeparateLines
			// 
			this.chkSeparateLines.AutoSize = true;
			this.chkSeparateLines.Location = new System.Drawing.Point(58, 69);
			this.chkSeparateLines.Name = "chkSeparateLines";
			this.chkSeparateLines.Size = new System.Drawing.Size(223, 17);
			this.chkSeparateLines.TabIndex = 6;
			this.chkSeparateLines.Text = "Każda dostawa w osobnej linii dokumentu";
			this.chkSeparateLines.UseVisualStyleBackColor = true;
			// 
			// rbArticlesListBased
			// 
			this.rbArticlesListBased.AutoSize = true;
			this.rbArticlesListBased.Location = new System.Drawing.Point(42, 92);
			this.rbArticlesListBased.Name = "rbArticlesListBased";
			this.rbArticlesListBased.Size = new System.Drawing.Size(268, 17);
			this.rbArticlesListBased.TabIndex = 2;
			this.rbArticlesListBased.TabStop = true;
			this.rbArticlesListBased.Text = "Utwórz dokument na podstawie Arkuszy Spisowych";
			this.rbArticlesListBased.UseVisualStyleBackColor = true;
			this.rbArticlesListBased.CheckedChanged += new System.EventHandler(this.rbArticlesListBased_CheckedChanged);
			// 
			// rbActualStateBased
			// 
			this.rbActualStateBased.AutoSize = true;
			this.rbActualStateBased.Location = new System.Drawing.Point(42, 46);
			this.rbActualStateBased.Name = "rbActualStateBased";
			this.rbActualStateBased.Size = new System.Drawing.Size(310, 17);
			this.rbActualStateBased.TabIndex = 1;
			this.rbActualStateBased.TabStop = true;
			this.rbActualStateBased.Text = "Utwórz dokument na podstawie aktualnego stanu magazynu";
			this.rbActualStateBased.UseVisualStyleBackColor = true;
			this.rbActualStateBased.CheckedChanged += new System.EventHandler(this.rbActualStateBased_CheckedChanged);
			// 
			// rbEmptyInventory
			// 
			this.rbEmptyInventory.AutoSize = true;
			this.rbEmptyInventory.Checked = true;
			this.rbEmptyInventory.Location = new System.Drawing.Point(42, 23);
			this.rbEmptyInventory.Name = "rbEmptyInventory";
			this.rbEmptyInventory.Size = new System.Drawing.Size(164, 17);
			this.rbEmptyInventory.TabIndex = 0;
			this.rbEmptyInventory.TabStop = true;
			this.rbEmptyInventory.Text = "Utwórz nowy pusty dokument";
			this.rbEmptyInventory.UseVisualStyleBackColor = true;
			this.rbEmptyInventory.CheckedChanged += new System.EventHandler(this.rbEmptyInventory_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(290, 447);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(371, 447);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// prgGenerating
			// 
			this.prgGenerating.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.prgGenerating.Location = new System.Drawing.Point(12, 409);
			this.prgGenerating.Name = "prgGenerating";
			this.prgGenerating.Size = new System.Drawing.Size(341, 23);
			this.prgGenerating.Step = 1;
			this.prgGenerating.TabIndex = 5;
			// 
			// btnBreak
			// 
			this.btnBreak.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnBreak.Location = new System.Drawing.Point(371, 409);
			this.btnBreak.Name = "btnBreak";
			this.btnBreak.Size = new System.Drawing.Size(75, 23);
			this.btnBreak.TabIndex = 6;
			this.btnBreak.Text = "Przerwij";
			this.btnBreak.UseVisualStyleBackColor = true;
			this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
			// 
			// lblProgress
			// 
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new System.Drawing.Point(12, 287);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(22, 13);
			this.lblProgress.TabIndex = 7;
			this.lblProgress.Text = "     ";
			// 
			// rbInventory
			// 
			this.rbInventory.AutoSize = true;
			this.rbInventory.Checked = true;
			this.rbInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rbInventory.Image = global::magazyn.Properties.Resources.help;
			this.rbInventory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rbInventory.Location = new System.Drawing.Point(242, 36);
			this.rbInventory.Name = "rbInventory";
			this.rbInventory.Size = new System.Drawing.Size(118, 22);
			this.rbInventory.TabIndex = 2;
			this.rbInventory.TabStop = true;
			this.rbInventory.Text = "Remanent";
			this.rbInventory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rbInventory.UseVisualStyleBackColor = true;
			this.rbInventory.CheckedChanged += new System.EventHandler(this.rbInventory_CheckedChanged);
			// 
			// rbBO
			// 
			this.rbBO.AutoSize = true;
			this.rbBO.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rbBO.Image = global::magazyn.Properties.Resources.help;
			this.rbBO.Location = new System.Drawing.Point(54, 36);
			this.rbBO.Name = "rbBO";
			this.rbBO.Size = new System.Drawing.Size(160, 22);
			this.rbBO.TabIndex = 1;
			this.rbBO.Text = "Bilans Otwarcia";
			this.rbBO.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rbBO.UseVisualStyleBackColor = true;
			this.rbBO.CheckedChanged += new System.EventHandler(this.rbBO_CheckedChanged);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// 
			// chkNoTimeout
			// 
			this.chkNoTimeout.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.chkNoTimeout.AutoSize = true;
			this.chkNoTimeout.Location = new System.Drawing.Point(15, 451);
			this.chkNoTimeout.Name = "chkNoTimeout";
			this.chkNoTimeout.Size = new System.Drawing.Size(166, 17);
			this.chkNoTimeout.TabIndex = 8;
			this.chkNoTimeout.Text = "Czekaj do skutku (no timeout)";
			this.chkNoTimeout.UseVisualStyleBackColor = true;
			// 
			// frmNewInventory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(458, 480);
			this.Controls.Add(this.chkNoTimeout);
			this.Controls.Add(this.btnBreak);
			this.Controls.Add(this.rbInventory);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.rbBO);
			this.Controls.Add(this.prgGenerating);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbInventory);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmNewInventory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kreator Remanentu";
			this.gbInventory.ResumeLayout(false);
			this.gbInventory.PerformLayout();
			this.pnlSheets.ResumeLayout(false);
			this.pnlSheets.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox gbInventory;
		private System.Windows.Forms.RadioButton rbActualStateBased;
		private System.Windows.Forms.RadioButton rbEmptyInventory;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rbArticlesListBased;
		private System.Windows.Forms.ProgressBar prgGenerating;
		private System.Windows.Forms.Button btnBreak;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.RadioButton rbInventory;
		private System.Windows.Forms.RadioButton rbBO;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox chkSeparateLines;
		private System.Windows.Forms.Panel pnlSheets;
		private System.Windows.Forms.Button btnUncheckAll;
		private System.Windows.Forms.Button btnCheckAll;
		private System.Windows.Forms.CheckBox chkPrevYear;
		private System.Windows.Forms.CheckBox chkCurrentYear;
		private System.Windows.Forms.CheckedListBox clbArticlesSheets;
		private System.Windows.Forms.CheckBox chkNoTimeout;
	}
}
