using magazyn.Controls.TreeDateSelectors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Controls.TreeDateSelectors
{
	partial class ucDrzewoDat
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDrzewoDat));
            this.tlpPodzial = new System.Windows.Forms.TableLayoutPanel();
            this.treDaty = new System.Windows.Forms.TreeView();
            this.imlZaznaczenia = new System.Windows.Forms.ImageList(this.components);
            this.pbnlKontrolki = new System.Windows.Forms.Panel();
            this.btnFiltruj = new System.Windows.Forms.Button();
            this.dtpDataDo = new System.Windows.Forms.DateTimePicker();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblOd = new System.Windows.Forms.Label();
            this.dtpDataOd = new System.Windows.Forms.DateTimePicker();
            this.tlpPodzial.SuspendLayout();
            this.pbnlKontrolki.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPodzial
            // 
            this.tlpPodzial.ColumnCount = 1;
            this.tlpPodzial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPodzial.Controls.Add(this.treDaty, 0, 0);
            this.tlpPodzial.Controls.Add(this.pbnlKontrolki, 0, 1);
            this.tlpPodzial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPodzial.Location = new System.Drawing.Point(0, 0);
            this.tlpPodzial.Name = "tlpPodzial";
            this.tlpPodzial.RowCount = 2;
            this.tlpPodzial.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPodzial.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpPodzial.Size = new System.Drawing.Size(170, 400);
            this.tlpPodzial.TabIndex = 0;
            // 
            // treDaty
            // 
            this.treDaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDaty.ImageIndex = 1;
            this.treDaty.ImageList = this.imlZaznaczenia;
            this.treDaty.Location = new System.Drawing.Point(3, 3);
            this.treDaty.Name = "treDaty";
            this.treDaty.SelectedImageIndex = 0;
            this.treDaty.ShowPlusMinus = false;
            this.treDaty.ShowRootLines = false;
            this.treDaty.Size = new System.Drawing.Size(164, 309);
            this.treDaty.TabIndex = 1;
            this.treDaty.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treDaty_AfterSelect);
            // 
            // imlZaznaczenia
            // 
            this.imlZaznaczenia.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlZaznaczenia.ImageStream")));
            this.imlZaznaczenia.TransparentColor = System.Drawing.Color.Transparent;
            this.imlZaznaczenia.Images.SetKeyName(0, "add.PNG");
            this.imlZaznaczenia.Images.SetKeyName(1, "empty.PNG");
            this.imlZaznaczenia.Images.SetKeyName(2, "selected.PNG");
            this.imlZaznaczenia.Images.SetKeyName(3, "unselected.PNG");
            // 
            // pbnlKontrolki
            // 
            this.pbnlKontrolki.Controls.Add(this.btnFiltruj);
            this.pbnlKontrolki.Controls.Add(this.dtpDataDo);
            this.pbnlKontrolki.Controls.Add(this.lblDo);
            this.pbnlKontrolki.Controls.Add(this.lblOd);
            this.pbnlKontrolki.Controls.Add(this.dtpDataOd);
            this.pbnlKontrolki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbnlKontrolki.Location = new System.Drawing.Point(3, 318);
            this.pbnlKontrolki.Name = "pbnlKontrolki";
            this.pbnlKontrolki.Size = new System.Drawing.Size(164, 79);
            this.pbnlKontrolki.TabIndex = 0;
            // 
            // btnFiltruj
            // 
            this.btnFiltruj.Location = new System.Drawing.Point(26, 52);
            this.btnFiltruj.Name = "btnFiltruj";
            this.btnFiltruj.Size = new System.Drawing.Size(135, 23);
            this.btnFiltruj.TabIndex = 4;
            this.btnFiltruj.Text = "&Filtruj daty szczegółowo";
            this.btnFiltruj.UseVisualStyleBackColor = true;
            this.btnFiltruj.Click += new System.EventHandler(this.btnFiltruj_Click);
            // 
            // dtpDataDo
            // 
            this.dtpDataDo.Location = new System.Drawing.Point(30, 26);
            this.dtpDataDo.Name = "dtpDataDo";
            this.dtpDataDo.Size = new System.Drawing.Size(131, 20);
            this.dtpDataDo.TabIndex = 3;
            // 
            // lblDo
            // 
            this.lblDo.Location = new System.Drawing.Point(0, 30);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(31, 13);
            this.lblDo.TabIndex = 2;
            this.lblDo.Text = "Do";
            this.lblDo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOd
            // 
            this.lblOd.Location = new System.Drawing.Point(0, 7);
            this.lblOd.Name = "lblOd";
            this.lblOd.Size = new System.Drawing.Size(30, 13);
            this.lblOd.TabIndex = 1;
            this.lblOd.Text = "Od";
            this.lblOd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDataOd
            // 
            this.dtpDataOd.Location = new System.Drawing.Point(30, 3);
            this.dtpDataOd.Name = "dtpDataOd";
            this.dtpDataOd.Size = new System.Drawing.Size(131, 20);
            this.dtpDataOd.TabIndex = 0;
            // 
            // ucDrzewoDat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpPodzial);
            this.Name = "ucDrzewoDat";
            this.Size = new System.Drawing.Size(170, 400);
            this.Load += new System.EventHandler(this.ucDrzewoDat_Load);
            this.tlpPodzial.ResumeLayout(false);
            this.pbnlKontrolki.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tlpPodzial;
		private System.Windows.Forms.Panel pbnlKontrolki;
		private System.Windows.Forms.Label lblOd;
		private System.Windows.Forms.DateTimePicker dtpDataOd;
		private System.Windows.Forms.Button btnFiltruj;
		private System.Windows.Forms.DateTimePicker dtpDataDo;
		private System.Windows.Forms.Label lblDo;
		private System.Windows.Forms.TreeView treDaty;
		private System.Windows.Forms.ImageList imlZaznaczenia;
	}
}
