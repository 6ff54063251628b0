using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Commons.DataStructures;
using magazyn.Commons.Utils;
using magazyn.Logika.Accelerators;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Exceptions;

namespace magazyn.Forms.Documents.RentalDocuments
{
    partial class frmCrossRentalGenerator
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.dgRows = new System.Windows.Forms.DataGridView();
            this.colChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeselectAllDocs = new System.Windows.Forms.Button();
            this.btnSelectAllDocs = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTitle3 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.pnlReturn = new System.Windows.Forms.Panel();
            this.txtReturnRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpReturnDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.lormenexReturnLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblReturnLocation = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.pnlRent = new System.Windows.Forms.Panel();
            this.dtpRentDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRentRemarks = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lormenexRentAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRows)).BeginInit();
            this.pnlTitle3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlReturn.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlRent.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ucWizard1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 420);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.tableLayoutPanel1.SetColumnSpan(this.ucWizard1, 3);
            this.ucWizard1.FinishButtonText = "Zwróć i wypożycz ponownie";
            this.ucWizard1.Location = new System.Drawing.Point(211, 386);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlItems;
            this.ucWizard1.Panel2 = this.pnlReturn;
            this.ucWizard1.Panel3 = this.pnlRent;
            this.ucWizard1.Panel4 = null;
            this.ucWizard1.Panel5 = null;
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
            // pnlItems
            // 
            this.pnlItems.Controls.Add(this.dgRows);
            this.pnlItems.Controls.Add(this.btnDeselectAllDocs);
            this.pnlItems.Controls.Add(this.btnSelectAllDocs);
            this.pnlItems.Controls.Add(this.label3);
            this.pnlItems.Controls.Add(this.pnlTitle3);
            this.pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItems.Location = new System.Drawing.Point(0, 0);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(574, 377);
            this.pnlItems.TabIndex = 8;
            // 
            // dgRows
            // 
            this.dgRows.AllowUserToAddRows = false;
            this.dgRows.AllowUserToDeleteRows = false;
            this.dgRows.AllowUserToResizeRows = false;
            this.dgRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRows.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChk,
            this.colItem,
            this.colQty,
            this.colDocNr});
            this.dgRows.Location = new System.Drawing.Point(63, 123);
            this.dgRows.Name = "dgRows";
            this.dgRows.RowHeadersVisible = false;
            this.dgRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRows.Size = new System.Drawing.Size(436, 181);
            this.dgRows.TabIndex = 5;
            this.dgRows.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgRows_CellValidating);
            this.dgRows.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgRows_DataError);
            // 
            // colChk
            // 
            this.colChk.DataPropertyName = "Selected";
            this.colChk.Frozen = true;
            this.colChk.HeaderText = "";
            this.colChk.Name = "colChk";
            this.colChk.Width = 30;
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colItem.DataPropertyName = "ItemName";
            this.colItem.Frozen = true;
            this.colItem.HeaderText = "Towar";
            this.colItem.Name = "colItem";
            this.colItem.Width = 62;
            // 
            // colQty
            // 
            this.colQty.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colQty.DataPropertyName = "Qty";
            this.colQty.Frozen = true;
            this.colQty.HeaderText = "Ilość";
            this.colQty.Name = "colQty";
            this.colQty.Width = 54;
            // 
            // colDocNr
            // 
            this.colDocNr.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colDocNr.DataPropertyName = "DocNr";
            this.colDocNr.Frozen = true;
            this.colDocNr.HeaderText = "Dokument";
            this.colDocNr.Name = "colDocNr";
            this.colDocNr.Width = 81;
            // 
            // btnDeselectAllDocs
            // 
            this.btnDeselectAllDocs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeselectAllDocs.Location = new System.Drawing.Point(369, 310);
            this.btnDeselectAllDocs.Name = "btnDeselectAllDocs";
            this.btnDeselectAllDocs.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllDocs.TabIndex = 4;
            this.btnDeselectAllDocs.Text = "Odznacz wszystkie";
            this.btnDeselectAllDocs.UseVisualStyleBackColor = true;
            this.btnDeselectAllDocs.Click += new System.EventHandler(this.btnDeselectAllDocs_Click);
            // 
            // btnSelectAllDocs
            // 
            this.btnSelectAllDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAllDocs.Location = new System.Drawing.Point(63, 310);
            this.btnSelectAllDocs.Name = "btnSelectAllDocs";
            this.btnSelectAllDocs.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllDocs.TabIndex = 3;
            this.btnSelectAllDocs.Text = "Zaznacz wszystkie";
            this.btnSelectAllDocs.UseVisualStyleBackColor = true;
            this.btnSelectAllDocs.Click += new System.EventHandler(this.btnSelectAllDocs_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 40);
            this.label3.TabIndex = 1;
            this.label3.Text = "Zaznacz towary które chcesz zwrócić i wypożyczyć ponownie";
            // 
            // pnlTitle3
            // 
            this.pnlTitle3.BackColor = System.Drawing.Color.White;
            this.pnlTitle3.Controls.Add(this.pictureBox3);
            this.pnlTitle3.Controls.Add(this.lblTitle3);
            this.pnlTitle3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle3.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle3.Name = "pnlTitle3";
            this.pnlTitle3.Size = new System.Drawing.Size(574, 62);
            this.pnlTitle3.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(474, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 62);
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle3.Location = new System.Drawing.Point(12, 23);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(265, 18);
            this.lblTitle3.TabIndex = 0;
            this.lblTitle3.Text = "Migracja wypożyczonych towarów";
            // 
            // pnlReturn
            // 
            this.pnlReturn.Controls.Add(this.txtReturnRemarks);
            this.pnlReturn.Controls.Add(this.label2);
            this.pnlReturn.Controls.Add(this.dtpReturnDate);
            this.pnlReturn.Controls.Add(this.label1);
            this.pnlReturn.Controls.Add(this.lormenexReturnLocation);
            this.pnlReturn.Controls.Add(this.lblReturnLocation);
            this.pnlReturn.Controls.Add(this.label5);
            this.pnlReturn.Controls.Add(this.panel2);
            this.pnlReturn.Location = new System.Drawing.Point(1000, 1000);
            this.pnlReturn.Name = "pnlReturn";
            this.pnlReturn.Size = new System.Drawing.Size(574, 377);
            this.pnlReturn.TabIndex = 7;
            // 
            // txtReturnRemarks
            // 
            this.txtReturnRemarks.Location = new System.Drawing.Point(196, 194);
            this.txtReturnRemarks.MaxLength = 2000;
            this.txtReturnRemarks.Multiline = true;
            this.txtReturnRemarks.Name = "txtReturnRemarks";
            this.txtReturnRemarks.Size = new System.Drawing.Size(281, 52);
            this.txtReturnRemarks.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Uwagi zwrotu wypożyczenia:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpReturnDate
            // 
            this.dtpReturnDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpReturnDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpReturnDate.Location = new System.Drawing.Point(196, 168);
            this.dtpReturnDate.Name = "dtpReturnDate";
            this.dtpReturnDate.Size = new System.Drawing.Size(189, 20);
            this.dtpReturnDate.TabIndex = 36;
            this.dtpReturnDate.Tag = "InvoiceDate";
            this.dtpReturnDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(95, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Data zwrotu:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexReturnLocation
            // 
            this.lormenexReturnLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexReturnLocation.BindIfNotEnabled = true;
            this.lormenexReturnLocation.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexReturnLocation.CustomBinder = null;
            this.lormenexReturnLocation.DynamicGrid = null;
            this.lormenexReturnLocation.FiltersTable = "Filters";
            this.lormenexReturnLocation.GridSettingsTable = "GridSettings";
            this.lormenexReturnLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexReturnLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexReturnLocation.IdColumn = null;
            this.lormenexReturnLocation.Location = new System.Drawing.Point(196, 252);
            this.lormenexReturnLocation.Mandatory = false;
            this.lormenexReturnLocation.Name = "lormenexReturnLocation";
            this.lormenexReturnLocation.NameColumn = null;
            this.lormenexReturnLocation.ReadOnly = false;
            this.lormenexReturnLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexReturnLocation.SelectedID = Int32.MinValue;
            this.lormenexReturnLocation.Size = new System.Drawing.Size(281, 20);
            this.lormenexReturnLocation.SqlConnectionString = null;
            this.lormenexReturnLocation.SqlParameters = null;
            this.lormenexReturnLocation.SqlQuery = null;
            this.lormenexReturnLocation.TabIndex = 33;
            this.lormenexReturnLocation.Tag = "IDAccount";
            // 
            // lblReturnLocation
            // 
            this.lblReturnLocation.Location = new System.Drawing.Point(49, 255);
            this.lblReturnLocation.Name = "lblReturnLocation";
            this.lblReturnLocation.Size = new System.Drawing.Size(141, 13);
            this.lblReturnLocation.TabIndex = 34;
            this.lblReturnLocation.Text = "Lokalizacja zwrotu:";
            this.lblReturnLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 40);
            this.label5.TabIndex = 1;
            this.label5.Text = "Towary zostaną zwrócone dokumentem lub dokumentami o wskazanej dacie:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.lblTitle2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(574, 62);
            this.panel2.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(474, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 62);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle2.Location = new System.Drawing.Point(12, 23);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(265, 18);
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Migracja wypożyczonych towarów";
            // 
            // pnlRent
            // 
            this.pnlRent.Controls.Add(this.dtpRentDate);
            this.pnlRent.Controls.Add(this.label4);
            this.pnlRent.Controls.Add(this.txtRentRemarks);
            this.pnlRent.Controls.Add(this.label6);
            this.pnlRent.Controls.Add(this.lormenexRentAccount);
            this.pnlRent.Controls.Add(this.label10);
            this.pnlRent.Controls.Add(this.label8);
            this.pnlRent.Controls.Add(this.panel3);
            this.pnlRent.Location = new System.Drawing.Point(1000, 1000);
            this.pnlRent.Name = "pnlRent";
            this.pnlRent.Size = new System.Drawing.Size(574, 377);
            this.pnlRent.TabIndex = 9;
            // 
            // dtpRentDate
            // 
            this.dtpRentDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpRentDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRentDate.Location = new System.Drawing.Point(196, 194);
            this.dtpRentDate.Name = "dtpRentDate";
            this.dtpRentDate.Size = new System.Drawing.Size(189, 20);
            this.dtpRentDate.TabIndex = 49;
            this.dtpRentDate.Tag = "InvoiceDate";
            this.dtpRentDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(29, 197);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(161, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Data wypożyczenia:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRentRemarks
            // 
            this.txtRentRemarks.Location = new System.Drawing.Point(196, 220);
            this.txtRentRemarks.MaxLength = 2000;
            this.txtRentRemarks.Multiline = true;
            this.txtRentRemarks.Name = "txtRentRemarks";
            this.txtRentRemarks.Size = new System.Drawing.Size(281, 52);
            this.txtRentRemarks.TabIndex = 47;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(56, 223);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 46;
            this.label6.Text = "Uwagi wypożyczenia:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexRentAccount
            // 
            this.lormenexRentAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexRentAccount.BindIfNotEnabled = true;
            this.lormenexRentAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexRentAccount.CustomBinder = null;
            this.lormenexRentAccount.DynamicGrid = null;
            this.lormenexRentAccount.FiltersTable = "Filters";
            this.lormenexRentAccount.GridSettingsTable = "GridSettings";
            this.lormenexRentAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexRentAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexRentAccount.IdColumn = null;
            this.lormenexRentAccount.Location = new System.Drawing.Point(196, 168);
            this.lormenexRentAccount.Mandatory = false;
            this.lormenexRentAccount.Name = "lormenexRentAccount";
            this.lormenexRentAccount.NameColumn = null;
            this.lormenexRentAccount.ReadOnly = false;
            this.lormenexRentAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexRentAccount.SelectedID = Int32.MinValue;
            this.lormenexRentAccount.Size = new System.Drawing.Size(281, 20);
            this.lormenexRentAccount.SqlConnectionString = null;
            this.lormenexRentAccount.SqlParameters = null;
            this.lormenexRentAccount.SqlQuery = null;
            this.lormenexRentAccount.TabIndex = 44;
            this.lormenexRentAccount.Tag = "IDAccount";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(95, 171);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 13);
            this.label10.TabIndex = 45;
            this.label10.Text = "Kontrahent";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label8.Location = new System.Drawing.Point(12, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(506, 40);
            this.label8.TabIndex = 1;
            this.label8.Text = "Towary zostaną wypożyczone wskazanemu kontrahentowi o podanej dacie:";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(574, 62);
            this.panel3.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(474, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 62);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(12, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(348, 18);
            this.label9.TabIndex = 0;
            this.label9.Text = "Generowanie faktury zbiorczej z wypożyczeń";
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlRent);
            this.pnlParent.Controls.Add(this.pnlItems);
            this.pnlParent.Controls.Add(this.pnlReturn);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 3);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(574, 377);
            this.pnlParent.TabIndex = 1;
            // 
            // frmCrossRentalGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 420);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmCrossRentalGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Migracja wypożyczonych towarów";
            this.Load += new System.EventHandler(this.frmCrossRentalGenerator_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRows)).EndInit();
            this.pnlTitle3.ResumeLayout(false);
            this.pnlTitle3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlReturn.ResumeLayout(false);
            this.pnlReturn.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlRent.ResumeLayout(false);
            this.pnlRent.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private magazyn.Forms.Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Panel pnlReturn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Panel pnlItems;
        private System.Windows.Forms.Button btnDeselectAllDocs;
        private System.Windows.Forms.Button btnSelectAllDocs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlTitle3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Label label1;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexReturnLocation;
        private System.Windows.Forms.Label lblReturnLocation;
        private System.Windows.Forms.DateTimePicker dtpReturnDate;
        private System.Windows.Forms.TextBox txtReturnRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlRent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpRentDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRentRemarks;
        private System.Windows.Forms.Label label6;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexRentAccount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView dgRows;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colChk;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocNr;
    }
}
