namespace magazyn
{
	partial class frmWydrukEtykiet
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblTemplate;
		private System.Windows.Forms.ComboBox cmbTemplate;
		private System.Windows.Forms.Button btnPDF;
		private System.Windows.Forms.Button bntCancel;
		private System.Windows.Forms.Button btnEdytor;
		private System.Windows.Forms.NumericUpDown numCopies;
		private System.Windows.Forms.Label label1;
		private magazyn.Controls.PopupButton pbtnPrint;
		private System.Windows.Forms.ContextMenuStrip ctxMenu;
		private System.Windows.Forms.ToolStripMenuItem ctxPrintPreview;
		private System.Windows.Forms.ToolStripMenuItem ctxPrint;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(frmWydrukEtykiet));
			this.lblTemplate = new System.Windows.Forms.Label();
			this.cmbTemplate = new System.Windows.Forms.ComboBox();
			this.btnPDF = new System.Windows.Forms.Button();
			this.bntCancel = new System.Windows.Forms.Button();
			this.btnEdytor = new System.Windows.Forms.Button();
			this.numCopies = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.pbtnPrint = new magazyn.Controls.PopupButton();
			this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxPrint = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize) (this.numCopies)).BeginInit();
			this.ctxMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTemplate
			// 
			this.lblTemplate.AutoSize = true;
			this.lblTemplate.Location = new System.Drawing.Point(13, 13);
			this.lblTemplate.Name = "lblTemplate";
			this.lblTemplate.Size = new System.Drawing.Size(130, 13);
			this.lblTemplate.TabIndex = 7;
			this.lblTemplate.Text = "Wybierz szablon wydruku:";
			// 
			// cmbTemplate
			// 
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Location = new System.Drawing.Point(13, 30);
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.Size = new System.Drawing.Size(234, 21);
			this.cmbTemplate.TabIndex = 0;
			this.cmbTemplate.KeyPress +=
				new System.Windows.Forms.KeyPressEventHandler(this.cmbTemplate_KeyPress);
			// 
			// btnPDF
			// 
			this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
			this.btnPDF.Location = new System.Drawing.Point(132, 55);
			this.btnPDF.Name = "btnPDF";
			this.btnPDF.Size = new System.Drawing.Size(115, 24);
			this.btnPDF.TabIndex = 4;
			this.btnPDF.Text = "&Zapisz jako PDF";
			this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPDF.UseVisualStyleBackColor = true;
			this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
			// 
			// bntCancel
			// 
			this.bntCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bntCancel.Image = global::magazyn.Properties.Resources.Usun;
			this.bntCancel.Location = new System.Drawing.Point(253, 56);
			this.bntCancel.Name = "bntCancel";
			this.bntCancel.Size = new System.Drawing.Size(116, 23);
			this.bntCancel.TabIndex = 5;
			this.bntCancel.Text = "&Anuluj";
			this.bntCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bntCancel.UseVisualStyleBackColor = true;
			this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
			// 
			// btnEdytor
			// 
			this.btnEdytor.Image = global::magazyn.Properties.Resources.PrinterSettings;
			this.btnEdytor.Location = new System.Drawing.Point(253, 28);
			this.btnEdytor.Name = "btnEdytor";
			this.btnEdytor.Size = new System.Drawing.Size(116, 23);
			this.btnEdytor.TabIndex = 1;
			this.btnEdytor.Text = "&Edytor szablonów";
			this.btnEdytor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnEdytor.UseVisualStyleBackColor = true;
			this.btnEdytor.Click += new System.EventHandler(this.btnEdytor_Click);
			// 
			// numCopies
			// 
			this.numCopies.Location = new System.Drawing.Point(311, 2);
			this.numCopies.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.numCopies.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numCopies.Name = "numCopies";
			this.numCopies.Size = new System.Drawing.Size(58, 20);
			this.numCopies.TabIndex = 2;
			this.numCopies.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
				((byte) (238)));
			this.label1.Location = new System.Drawing.Point(197, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 15);
			this.label1.TabIndex = 8;
			this.label1.Text = "Ilość kopii";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbtnPrint
			// 
			this.pbtnPrint.ButtonText = "Drukuj";
			this.pbtnPrint.ContextMenuStrip = this.ctxMenu;
			this.pbtnPrint.Image = Properties.Resources.Print;
			this.pbtnPrint.Location = new System.Drawing.Point(12, 55);
			this.pbtnPrint.Name = "pbtnPrint";
			this.pbtnPrint.Size = new System.Drawing.Size(114, 23);
			this.pbtnPrint.TabIndex = 3;
			this.pbtnPrint.Tag = "Drukuj";
			// 
			// ctxMenu
			// 
			this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
				{this.ctxPrintPreview, this.ctxPrint});
			this.ctxMenu.Name = "ctxMenu";
			this.ctxMenu.Size = new System.Drawing.Size(168, 48);
			// 
			// ctxPrintPreview
			// 
			this.ctxPrintPreview.Checked = true;
			this.ctxPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ctxPrintPreview.Name = "ctxPrintPreview";
			this.ctxPrintPreview.Size = new System.Drawing.Size(167, 22);
			this.ctxPrintPreview.Tag = "Drukuj";
			this.ctxPrintPreview.Text = "Podgląd wydruku";
			this.ctxPrintPreview.Click += new System.EventHandler(this.ctxPrintPreview_Click);
			// 
			// ctxPrint
			// 
			this.ctxPrint.Name = "ctxPrint";
			this.ctxPrint.Size = new System.Drawing.Size(167, 22);
			this.ctxPrint.Tag = "Drukuj";
			this.ctxPrint.Text = "Drukuj";
			this.ctxPrint.Click += new System.EventHandler(this.ctxPrint_Click);
			// 
			// frmWydrukEtykiet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bntCancel;
			this.ClientSize = new System.Drawing.Size(381, 95);
			this.Controls.Add(this.pbtnPrint);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numCopies);
			this.Controls.Add(this.btnEdytor);
			this.Controls.Add(this.bntCancel);
			this.Controls.Add(this.btnPDF);
			this.Controls.Add(this.cmbTemplate);
			this.Controls.Add(this.lblTemplate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "frmWydrukEtykiet";
			this.Text = "Wydruk etykiet dla wybranych towarów";
			this.Load += new System.EventHandler(this.frmWydrukEtykiet_Load);
			this.FormClosed +=
				new System.Windows.Forms.FormClosedEventHandler(this.frmWydrukEtykiet_FormClosed);
			this.KeyPress +=
				new System.Windows.Forms.KeyPressEventHandler(this.frmWydrukEtykiet_KeyPress);
			((System.ComponentModel.ISupportInitialize) (this.numCopies)).EndInit();
			this.ctxMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
