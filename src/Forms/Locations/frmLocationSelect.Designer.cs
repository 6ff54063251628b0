using magazyn.DalnoZa.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Locations
{
  partial class frmLocationSelect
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLocationSelect));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.lblInfo = new System.Windows.Forms.Label();
      this.rbEmpty = new System.Windows.Forms.RadioButton();
      this.rbSelectLocation = new System.Windows.Forms.RadioButton();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.chkRememberChoice = new System.Windows.Forms.CheckBox();
      this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
      this.dgLocations = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.SuspendLayout();
      // 
      // lblInfo
      // 
      this.lblInfo.Location = new System.Drawing.Point(46, 25);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(373, 32);
      this.lblInfo.TabIndex = 0;
      this.lblInfo.Text = "Proszę wybrać docelową lokalizację:";
      // 
      // rbEmpty
      // 
      this.rbEmpty.AutoSize = true;
      this.rbEmpty.Location = new System.Drawing.Point(49, 60);
      this.rbEmpty.Name = "rbEmpty";
      this.rbEmpty.Size = new System.Drawing.Size(104, 17);
      this.rbEmpty.TabIndex = 1;
      this.rbEmpty.TabStop = true;
      this.rbEmpty.Text = "Pusta lokalizacja";
      this.rbEmpty.UseVisualStyleBackColor = true;
      this.rbEmpty.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbSelectLocation
      // 
      this.rbSelectLocation.AutoSize = true;
      this.rbSelectLocation.Location = new System.Drawing.Point(49, 83);
      this.rbSelectLocation.Name = "rbSelectLocation";
      this.rbSelectLocation.Size = new System.Drawing.Size(131, 17);
      this.rbSelectLocation.TabIndex = 2;
      this.rbSelectLocation.TabStop = true;
      this.rbSelectLocation.Text = "Wskazana lokalizacja:";
      this.rbSelectLocation.UseVisualStyleBackColor = true;
      this.rbSelectLocation.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(351, 317);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "&Anuluj";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Location = new System.Drawing.Point(270, 317);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // chkRememberChoice
      // 
      this.chkRememberChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkRememberChoice.AutoSize = true;
      this.chkRememberChoice.Location = new System.Drawing.Point(49, 321);
      this.chkRememberChoice.Name = "chkRememberChoice";
      this.chkRememberChoice.Size = new System.Drawing.Size(116, 17);
      this.chkRememberChoice.TabIndex = 6;
      this.chkRememberChoice.Text = "Nie pytaj ponownie";
      this.chkRememberChoice.UseVisualStyleBackColor = true;
      // 
      // lormenexLocation
      // 
      this.lormenexLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lormenexLocation.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
      this.lormenexLocation.CustomBinder = null;
      this.lormenexLocation.DynamicGrid = this.dgLocations;
      this.lormenexLocation.FiltersTable = "Filters";
      this.lormenexLocation.GridSettingsTable = "GridSettings";
      this.lormenexLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
      this.lormenexLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowAll;
      this.lormenexLocation.IdColumn = null;
      this.lormenexLocation.Location = new System.Drawing.Point(67, 106);
      this.lormenexLocation.Mandatory = false;
      this.lormenexLocation.Name = "lormenexLocation";
      this.lormenexLocation.NameColumn = null;
      this.lormenexLocation.ReadOnly = false;
      this.lormenexLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
      this.lormenexLocation.SelectedID = int.MinValue;
      this.lormenexLocation.Size = new System.Drawing.Size(352, 20);
      this.lormenexLocation.SqlConnectionString = null;
      this.lormenexLocation.SqlParameters = null;
      this.lormenexLocation.SqlQuery = null;
      this.lormenexLocation.TabIndex = 7;
      // 
      // dgLocations
      // 
      this.dgLocations.AllowDescriptionRows = false;
      this.dgLocations.AllowUpDownItemsOrdering = false;
      this.dgLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgLocations.BackColor = System.Drawing.SystemColors.Window;
      this.dgLocations.BlockDataReloading = false;
      this.dgLocations.BlockRowManipulation = false;
      this.dgLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dgLocations.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgLocations.ColumnsToHide")));
      this.dgLocations.ConnectionString = null;
      this.dgLocations.DescRowNrColumn = null;
      this.dgLocations.DescRowsNullColumn = null;
      this.dgLocations.DescRowTextColumn = null;
      this.dgLocations.DescRowTextMaxLength = 100;
      this.dgLocations.FiltersTable = "Filters";
      this.dgLocations.GridSettingsTable = "GridSettings";
      this.dgLocations.HiddenColumnsThreshold = 10;
      this.dgLocations.IsBinded = false;
      this.dgLocations.IsWarehouseIndependent = false;
      this.dgLocations.Location = new System.Drawing.Point(67, 132);
      this.dgLocations.MultiSelect = false;
      this.dgLocations.Name = "dgLocations";
      this.dgLocations.PagingMode = true;
      this.dgLocations.PagingModeSwithingEnabled = true;
      this.dgLocations.ResizeAllRows = true;
      session1.Key = "_DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.dgLocations.Session = session1;
      this.dgLocations.ShowCloseButton = false;
      this.dgLocations.Size = new System.Drawing.Size(352, 163);
      this.dgLocations.SortAscending = true;
      this.dgLocations.SortedColumn = null;
      this.dgLocations.SqlParameters = null;
      this.dgLocations.SqlQuery = null;
      this.dgLocations.TabIndex = 8;
      // 
      // frmLocationSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(448, 352);
      this.Controls.Add(this.dgLocations);
      this.Controls.Add(this.lormenexLocation);
      this.Controls.Add(this.chkRememberChoice);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.rbSelectLocation);
      this.Controls.Add(this.rbEmpty);
      this.Controls.Add(this.lblInfo);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmLocationSelect";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Wybór lokalizacji";
      this.Load += new System.EventHandler(this.frmLocationSelect_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.RadioButton rbEmpty;
    private System.Windows.Forms.RadioButton rbSelectLocation;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private CheckBox chkRememberChoice;
    private magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
    private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgLocations;
  }
}
