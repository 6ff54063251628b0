using magazyn.Controls.MappingGrid;
using System.Windows.Forms;

namespace magazyn.Controls.MappingGrid
{
    partial class ColumnMappingGrid
    {
        private DataGridViewTextBoxColumn colKsefField;
        private DataGridViewComboBoxColumn colDocumentField;
        private DataGridViewTextBoxColumn colKsefDbTable;
        private DataGridViewTextBoxColumn colDesc;

        private void InitializeComponent()
        {
            this.colKsefField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocumentField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colKsefDbTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMapping
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKsefField,
            this.colDocumentField,
            this.colKsefDbTable,
            this.colDesc});
            this.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.Name = "dgvMapping";
            this.RowHeadersVisible = false;
            this.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ColumnMappingGrid_DataError);
            // 
            // colKsefField
            // 
            this.colKsefField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colKsefField.DataPropertyName = "DisplayName";
            this.colKsefField.HeaderText = "Pole faktury KSeF";
            this.colKsefField.Name = "colKsefField";
            this.colKsefField.ReadOnly = true;
            this.colKsefField.Width = 117;
            // 
            // colDocumentField
            // 
            this.colDocumentField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDocumentField.DataPropertyName = "RelatedItem";
            this.colDocumentField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colDocumentField.HeaderText = "Wartość lub pole w SelvaRio";
            this.colDocumentField.Name = "colDocumentField";
            this.colDocumentField.Width = 140;
            // 
            // colKsefDbTable
            // 
            this.colKsefDbTable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colKsefDbTable.DataPropertyName = "TableDisplayName";
            this.colKsefDbTable.HeaderText = "Tabela dla pola w SelvaRio";
            this.colKsefDbTable.Name = "colKsefDbTable";
            this.colKsefDbTable.ReadOnly = true;
            this.colKsefDbTable.Width = 152;
            // 
            // colDesc
            // 
            this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDesc.DataPropertyName = "Description";
            this.colDesc.HeaderText = "Opis";
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 53;
            // 
            // ColumnMappingGrid
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
