/*
 * Binds a grid of mapping rows to combo boxes for a JPK wizard and checks contractor tax numbers
 * before a JPK file is built. InitMapping must run first: it binds the rows and fills each row's
 * combo with fields of a matching type. It then restores the saved choice through SetCellValue or
 * leaves the default to SetDefaultFieldValue. The three grid handlers let rows that allow custom
 * strings take typed text. They turn that text into a FieldValueItem, which the binding then
 * writes back into the MappingItem.
 */
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Forms.Base;
using magazyn.Forms.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Mapping;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.JPK
{
    public class JPKWizardBaseForm : SelvaRioForm
    {
        /// <summary>
        /// Replaced by each InitMapping call; the grid rows are bound to it, so row i shows item i.
        /// </summary>
        private BindingList<MappingItem> m_mapping;

        /// <summary>
        /// The column that holds the field combo, 1 unless a subclass overrides it; all handlers
        /// below locate the combo through it.
        /// </summary>
        protected virtual int ColComboInx => 1;

        protected BindingList<MappingItem> Mapping
        {
            get { return m_mapping; }
            set { m_mapping = value; }
        }

        //
        // Metoda inicjuje kontrolę dgvMapping przygotowaną w designerze
        // Kluczową sprawą jest jej ujednolicenie.
        // Pierwsza kolumna (absolutne 0) jest przewidziana pod nazwy pól nagłówka 
        // Druga kolumna (absolutne 1, stała ColComboInx) jest przewidziana na combo z wyborem - zmienna klasa bazowa dziedzicząca
        // Trzecia kolumna jest przewidziana na tekst informacyjny związany z tym polem. A absolutne 2 jest stałe.
        //
        protected void InitMapping(DataGridView dgvMapping, List<MappingItem> defaultMapping, List<FieldValueItem> fields = null)
        {
            dgvMapping.AutoGenerateColumns = false;

            // Every later step casts this column to a combo column, so any other column type is
            // rejected here.
            if (!(dgvMapping.Columns[ColComboInx] is DataGridViewComboBoxColumn))
                ExceptionHelper.ThrowLMExceptionSoft("Nieprawidłowy typ kolumny z polami dokumentu w kontrolce DGV");

            var colCombo = (DataGridViewComboBoxColumn)dgvMapping.Columns[ColComboInx];

            // The cell value is the FieldValueItem object itself ("Self"), and it binds to the
            // row's FieldValue property.
            colCombo.DataPropertyName = "FieldValue";
            colCombo.DisplayMember = "DisplayName";
            colCombo.ValueMember = "Self";
            colCombo.ValueType = typeof(FieldValueItem);

            // Added to the column before the grid is bound, so the cell lists built for the bound
            // rows start with the empty entry; the bool branch below relies on that when it
            // removes it.
            colCombo.Items.Add(FieldValueItem.Empty);

            this.Mapping = new BindingList<MappingItem>(defaultMapping);

            BindingSource bs = new BindingSource();
            bs.DataSource = this.Mapping;

            dgvMapping.DataSource = bs;

            // With no fields passed in, the invoice field list is used.
            fields = fields ?? JPKInvoiceMapping.GetFields();

            for (int i = 0; i < this.Mapping.Count; i++)
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvMapping[colCombo.Index, i];

                MappingItem item = (MappingItem)dgvMapping.Rows[i].DataBoundItem;

                // A bool field offers only True and False, starts at False, and loses the empty
                // entry so no blank choice remains.
                if(item.Type == typeof(bool))
                {
                    cell.Items.Add(FieldValueItem.True);
                    cell.Items.Add(FieldValueItem.False);
                    cell.Value = FieldValueItem.False;

                    cell.Items.Remove(FieldValueItem.Empty);
                }

                // Runs before the type-matched fields are added, so extra entries from a subclass
                // come first in the list.
                InitCellMapping(cell, item);

                cell.Items.AddRange(JPKMapping.GetFieldsForType(fields, item.Type).ToArray());

                // Runs last because a saved column choice is found only among items already in the
                // list.
                SetCellValue(cell, item);
            }
        }

        //
        // Metoda pozwala na zainicjowanie dodatkowych pozycji w combo boksie
        //
        protected virtual void InitCellMapping(DataGridViewComboBoxCell cell, MappingItem item)
        {
        }

        //
        // Metoda przywraca zapamiętaną wartość z rejestru lub ustawia domyślną
        //
        private void SetCellValue(DataGridViewComboBoxCell cell, MappingItem item)
        {
            object[] items = new object[cell.Items.Count];
            cell.Items.CopyTo(items, 0);

            // The saved text is read under the mapping item's name; null means nothing was saved,
            // and the default hook is used instead.
            FieldValueItem storedValue = FieldValueItem.FromString(LoadSetting(item.Name));

            if (storedValue != null)
            {
                // A saved column is matched by type and value against the current list. If none
                // matches, the method returns and the cell keeps its value, for example False on a
                // bool row.
                if (storedValue.ValueType == FieldValueTypes.Column)
                {
                    foreach (object _item in cell.Items)
                    { 
                        if (_item is FieldValueItem)
                        {
                            FieldValueItem value = (FieldValueItem)_item;
                            if (value.ValueType == FieldValueTypes.Column && value.Value == storedValue.Value)
                            {
                                cell.Value = value;
                                return;
                            }
                        }
                    }
                }
                else if(storedValue.ValueType == FieldValueTypes.String)
                {
                    // A combo cell can show only values in its list, so saved free text is added
                    // to the list before it is assigned.
                    if (!cell.Items.Contains(storedValue))
                        cell.Items.Add(storedValue);

                    cell.Value = storedValue;
                    return;
                }
                else
                {
                    cell.Value = storedValue;
                    return;
                }
            }
            else
            {
                this.SetDefaultFieldValue(cell, item);
            }
        }

        //
        // Metoda jest do ustawienia domyślnej wartości, gdy w rejestrze jest pusta
        //
        protected virtual void SetDefaultFieldValue(DataGridViewComboBoxCell cell, MappingItem item)
        {
        }

        protected virtual void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Only the combo column is changed, and only when its editor is a ComboBox.
            if (dgv.CurrentCellAddress.X == this.ColComboInx && e.Control is ComboBox)
            {
                int rowIndex = dgv.CurrentCellAddress.Y;

                // A row after the first whose item allows custom strings gets the DropDown style,
                // which lets the user type text as well as pick from the list.
                if (rowIndex > 0 && ((MappingItem)dgv.Rows[rowIndex].DataBoundItem).AllowCustomStrings)
                {
                    ((ComboBox)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
        }

        protected virtual void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Applies to the same rows as OnEditingControlShowing: the combo column, a row after
            // the first, and an item that allows custom strings.
            if (e.ColumnIndex == this.ColComboInx &&
                dgv.Columns[ColComboInx] is DataGridViewComboBoxColumn &&
                e.RowIndex > 0 &&
                ((MappingItem)dgv.Rows[e.RowIndex].DataBoundItem).AllowCustomStrings)
            {
                // Empty text is left to normal handling.
                if (e.FormattedValue.ToString() != "")
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgv[this.ColComboInx, e.RowIndex];

                    string value = e.FormattedValue.ToString();

                    foreach (FieldValueItem item in cell.Items)
                    {
                        // Typed text reuses an entry when it equals a String entry's value or any
                        // entry's display name, so typing the same text twice does not add a
                        // duplicate.
                        if( (item.ValueType == FieldValueTypes.String && item.Value == value) ||
                            (item.DisplayName == value))
                        {
                            dgv[e.ColumnIndex, e.RowIndex].Value = item;
                            return;
                        }
                    }

                    // For example, typing "ABC" with no match creates a String item with value and
                    // display name "ABC". It is added to the list so the cell can hold it.
                    FieldValueItem newItem = new FieldValueItem(value, value, FieldValueTypes.String);
                    cell.Items.Add(newItem);
                    cell.Value = newItem;
                    dgv[e.ColumnIndex, e.RowIndex].Value = newItem;
                }
            }
        }

        protected virtual void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell.OwningColumn is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)dgv.EditingControl;

                object selected = cb.SelectedItem;

                // Free text typed into the combo has no selected item; the matching entry added
                // to the cell's list during validation is used instead.
                if (selected == null && e.Value != null)
                {
                    string text = e.Value.ToString();
                    foreach (object _item in ((DataGridViewComboBoxCell)dgv.CurrentCell).Items)
                    {
                        if (_item is FieldValueItem && ((FieldValueItem)_item).DisplayName == text)
                        {
                            selected = _item;
                            break;
                        }
                    }
                }

                // The binding then receives the FieldValueItem object instead of its display text,
                // and ParsingApplied stops the grid's own parsing.
                e.Value = selected;
                e.ParsingApplied = true;
            } 
        }

        protected bool VerifyAccounts(List<int> warehouseList, DateTime dateMin, DateTime dateMax)
        {
            // The warehouse ids become a ','-separated text that is pasted into the query text in
            // place of @MagIDs, while the dates go in as SQL parameters.
            String token = ListHelper.ToString<int>(warehouseList, ",");

            DataTable table = new DataTable();
            table.Columns.Add("Kontrahent");
            table.Columns.Add("NIP");

            using (dbReader reader = new dbReader(dbReaderTypes.Query, db.R("Kontrahent.AccountsForJPK.sql").Replace("@MagIDs", token),
                new SqlParameter("@DateMax", dateMax),
                new SqlParameter("@DateMin", dateMin)))
            {
                while(reader.Read())
                {
                    string NIP = reader.Column("NIP");
                    int countryID = reader.ColumnInt("IDKraju");

                    bool isOK = true;
                    // A NIP is checked only for contractors in the country that IsPL matches, and
                    // only when it is not empty; every other row counts as correct.
                    if (CountryDAO.Instance.IsPL(countryID) && !Str.IsEmpty(NIP))
                    {
                        isOK = ContractorsHelper.Instance.VerifyNipFormat(NIP, true);
                    }
                    if (!isOK)
                    {
                        // Each failing contractor is listed by name and NIP so all of them are
                        // shown at once.
                        table.Rows.Add(reader.Column("Nazwa"), NIP);
                    }
                }
            }

            // The caller gets false when at least one NIP failed, after the list has been shown.
            if (table.Rows.Count > 0)
            {
                MsgBoxDgv.ShowInfo("Aby wygenerować poprawny plik JPK należy poprawić numery NIP dla następujących firm:", table);
                return false;
            }
            
            return true;
        }
    }
}
