/*
 * Imports dropdown values for one dedicated column from an Excel sheet. The constructor passes the
 * combo-value template to frmImportBase and sets the step texts, and ImportRow adds at most one
 * value per mapped row.
 */
namespace magazyn.Forms.DedicatedColumns
{
    using magazyn.Commons.Utils;
    using magazyn.Forms.Import;
    using magazyn.Logika.DAO;
    using magazyn.Logika.Model.DedicatedColumns;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Imports the list values of one dropdown dedicated column from an Excel sheet. Values
    /// already on the list are skipped.
    /// </summary>
    internal class frmDedicatedComboValuesImport : frmImportBase
    {
        private DedicatedColumn m_column;

        public frmDedicatedComboValuesImport(DedicatedColumn column)
            : base(SzablonyImportu.DedicatedColumnComboValue())
        {
            m_column = column;
            BtnOpenText = T.R("1. Wczytaj listę wartości z pliku Microsoft Excel");
            BtnImportText = T.R("3. Import wartości");
            LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");

            Text = T.R("Import wartości pola") + " " + column.Name;
        }

        protected override bool ImportRow(int rowIndex, Dictionary<String, Object> mapMetaColumnToValue)
        {
            // Reads the cell mapped to the template's Wartosc field; an empty value skips the row
            // and returns false.
            string value = CellValueToString("Wartosc", mapMetaColumnToValue);
            if (Str.IsEmpty(value))
                return false;

            // Trimming before the lookup makes " A " count as a duplicate of an existing "A", and
            // the trimmed text is what gets stored.
            value = value.Trim();
            if (DedicatedColumnsDAO.Instance.ExistsComboValue(value, m_column, -1))
                return false;

            // The row is reported as imported only here; skipped rows return false.
            DedicatedColumnsDAO.Instance.AddComboValue(value, m_column, false);
            return true;
        }
    }
}
