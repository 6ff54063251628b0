using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.Commons.Utils;
using System.Reflection;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.Model;

namespace magazyn.DynamicGrid.UI.Dialogs
{
    /// <summary>
    /// Okienko dialogowe, umożliwiające zmianę ustawień dynamicznie generowanej tabelki z danymi.
    /// </summary>
    public partial class DataGridSettingsDlg : Form
    {
        /// <summary>
        /// Used only by VerifyData to block grouping while sub-filters are active. Null is allowed.
        /// </summary>
        private Filter m_filter;

        /// <summary>
        /// Reading this property writes the dialog's state into the settings object passed to the
        /// constructor and returns that same object, so every read has side effects. It is not a
        /// side-effect-free snapshot.
        /// </summary>
        public DataGridSettings Settings
        {
            get
            {
                List<DGCColumnProperties> newProperties = new List<DGCColumnProperties>();

                int visibleColumns = this.listBoxVisible.Items.Count;
                for (int i = 0; i < this.listBoxVisible.Items.Count; i++)
                {
                    DGCColumnProperties prop = (DGCColumnProperties)this.listBoxVisible.Items[i];
                    prop.DisplayIndex = i;
                    prop.Hidden = false;
                    newProperties.Add(prop);
                }

                foreach (DGCColumnProperties prop in this.listBoxHidden.Items)
                {
                    // Hidden columns are numbered after the visible ones. With 3 visible and 2
                    // hidden, visible get 0, 1, 2 and hidden get 3, 4. Hidden order follows
                    // listBoxHidden, which is Sorted, so it is alphabetical by display text rather
                    // than the earlier order.
                    prop.DisplayIndex = visibleColumns++;
                    prop.Hidden = true;
                    newProperties.Add(prop);
                }

                m_settings.Properties = newProperties;

                m_settings.FontSize = (float)this.numFontSize.Value;

                m_settings.Groupping = chkGrouping.Checked;

                // The font name is written only when an entry is selected. Otherwise the stored
                // name stays as it was.
                if (this.cmbFontFamily.SelectedItem != null)
                {
                    m_settings.FontFamilyName = this.cmbFontFamily.SelectedItem.ToString();
                }

                return m_settings;
            }
        }

        private DataGridSettings m_settings;
        private int m_hiddenColumnsThreshold = -1;
        
        /// <summary>
        /// Tworzy okno dialogowe.
        /// </summary>
        /// <param name="settings">Obiekt z ustawieniami do wyświetlenia.</param>
        /// <param name="hiddenColsThresh">Numer kolumny od którego, przy przywracaniu domyślnego układu, kolumny zostaną oznaczone jako ukryte.</param>
        /// <param name="filter">Obecnie wybrane filtry</param>
        /// <param name="allowDescriptionRows">Czy dozwolone są wiersze z opisami; jeśli tak, ustawienia grupowania są ukryte</param>
        public DataGridSettingsDlg(DataGridSettings settings, int hiddenColsThresh, Filter filter, bool allowDescriptionRows)
        {
            // The fields are set before InitializeComponent and Initialize because the event
            // handlers fired while filling controls read m_settings.
            m_filter = filter;
            m_settings = settings;
            m_hiddenColumnsThreshold = hiddenColsThresh;

            InitializeComponent();

            // Translation runs before Initialize, so captions are translated before the lists are
            // filled.
            T.Translate(this);

            // When description rows are allowed, the grouping controls are hidden entirely rather
            // than disabled.
            if( allowDescriptionRows )
                this.grpGroupping.Visible = false;

            Initialize();
            UpdateControls();
        }
        
        /// <summary>
        /// Inicjalizuje obiekt ustawieniami z obiektu DataGridSettings.
        /// </summary>
        private void Initialize()
        {
            this.listBoxHidden.Items.Clear();
            this.listBoxVisible.Items.Clear();

            foreach (DGCColumnProperties prop in m_settings.Properties)
            {
                if (prop.Hidden)
                {
                    // Items are copies, so edits made in the dialog reach m_settings only when
                    // Settings is read. Cancel leaves the original column properties untouched.
                    listBoxHidden.Items.Add(prop.Copy());
                }
                else
                {
                    bool added = false;
                    // Insertion by DisplayIndex: each visible column goes before the first one
                    // already listed with a larger index. Input indices 2, 0, 1 end up listed as
                    // 0, 1, 2. Equal indices keep their input order.
                    for (int i = 0; i < this.listBoxVisible.Items.Count; i++)
                    {
                        DGCColumnProperties addedProp = (DGCColumnProperties)this.listBoxVisible.Items[i];
                        if (addedProp.DisplayIndex > prop.DisplayIndex)
                        {
                            this.listBoxVisible.Items.Insert(i, prop.Copy());
                            added = true;
                            break;
                        }
                    }

                    if (!added) this.listBoxVisible.Items.Add(prop.Copy());
                }
            }

            this.cmbFontFamily.Items.Clear();
            foreach (FontFamily ff in FontFamily.Families)
            {
                cmbFontFamily.Items.Add(ff.Name);
            }

            // A FontSize of -1 means no size is stored, so the main window's font size is shown
            // instead. The font is shown once here, so picking a column keeps the user's choice.
            if (m_settings.FontSize == -1)
            {
                this.numFontSize.Value = (decimal)Program.g_FormaGlowna.Font.Size;
            }
            else
            {
                this.numFontSize.Value = (decimal)m_settings.FontSize;
            }

            if (String.IsNullOrEmpty(m_settings.FontFamilyName))
            {
                this.cmbFontFamily.SelectedItem = Program.g_FormaGlowna.Font.FontFamily.Name;
            }
            else
            {
                this.cmbFontFamily.SelectedItem = m_settings.FontFamilyName;
            }

            this.cmbDateFormat.Items.Clear();
            // The combo order differs from the stored values: "Default" is 0, "Long date" is 2 and
            // "Short date" is 1. The handler maps the selected value, not the position.
            this.cmbDateFormat.Items.Add(new ComboItem(T.R("Domyślny"), 0));
            this.cmbDateFormat.Items.Add(new ComboItem(T.R("Data długa"), 2));
            this.cmbDateFormat.Items.Add(new ComboItem(T.R("Data krótka"), 1));
            this.chkGrouping.Checked = this.m_settings.Groupping;
        }

        /// <summary>
        /// Przesuwa wybrany element listy o jedną pozycję w górę.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int pos = listBoxVisible.SelectedIndex;
            object o = listBoxVisible.SelectedItem;

            // A position of -1 (nothing selected) or 0 (already first) leaves the list as is.
            if (pos <= 0) return;

            listBoxVisible.Items.Remove(o);
            listBoxVisible.Items.Insert(pos - 1, o);
            // Remove drops the selection, so the moved item is reselected to keep it active for
            // repeated clicks.
            listBoxVisible.SelectedItem = o;
            UpdateControls();
        }

        /// <summary>
        /// Przesuwa wybrany element listy o jedną pozycję w dół.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            int pos = listBoxVisible.SelectedIndex;
            object o = listBoxVisible.SelectedItem;

            // Returns when the selected item is already last.
            if (pos > listBoxVisible.Items.Count - 2) return;

            listBoxVisible.Items.Remove(o);
            listBoxVisible.Items.Insert(pos + 1, o);
            listBoxVisible.SelectedItem = o;
            UpdateControls();
        }

        /// <summary>
        /// Przesuwa wybrany element listy do listy znajdującej się po lewej.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;

            listBoxVisible.Items.Remove(prop);
            listBoxHidden.Items.Add(prop);
            UpdateControls();
        }

        /// <summary>
        /// Przepisuję zaznaczone elementy z listy po lewej do listy prawej.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Selected items are collected first because removing them from listBoxHidden while
            // enumerating SelectedItems would change that collection during the loop.
            List<DGCColumnProperties> itemsToAdd = new List<DGCColumnProperties>();
            foreach (object obj in listBoxHidden.SelectedItems)
            {
                if (obj is DGCColumnProperties)
                {
                    itemsToAdd.Add((DGCColumnProperties)obj);
                }
            }

            foreach (DGCColumnProperties prop in itemsToAdd)
            {
                listBoxHidden.Items.Remove(prop);
                listBoxVisible.Items.Add(prop);
                UpdateControls();
            }
        }

        /// <summary>
        /// Przywraca ustawienia do tych domyślnych.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            this.listBoxHidden.Items.Clear();
            this.listBoxVisible.Items.Clear();

            // Rebuilds from m_settings.Properties in list order, ignoring the current DisplayIndex
            // values. Position i becomes the new DisplayIndex.
            for (int i = 0; i < m_settings.Properties.Count; i++)
            {
                DGCColumnProperties prop = m_settings.Properties[i].Copy();
                prop.DisplayIndex = i;
                prop.DisplayName = T.R(prop.Name);
                prop.Width = DGCColumnProperties.AUTO_WIDTH;
                if (prop.IsPrecisionable)
                {
                    prop.Precision = DGCColumnProperties.GetDefaultPrecision(prop.Name);
                }

                // Columns at or past the threshold start hidden. A threshold of 0 or below hides
                // every column.
                if (i >= this.m_hiddenColumnsThreshold)
                {
                    prop.Hidden = true;
                    listBoxHidden.Items.Add(prop);
                }
                else
                {
                    prop.Hidden = false;
                    this.listBoxVisible.Items.Add(prop);
                }

                // Reset summing
                prop.SumPhrase = "";
                prop.IsSummedInitializedFromDB = false;

                prop.DateFormat = DGCDateTimeFormat.DateAndTime;
            }

            // The sort reset goes straight into m_settings, not into the list copies, so it stays
            // even if the dialog is then cancelled.
            m_settings.SortAscending = true;
            m_settings.SortedColumn = null;
            m_settings.IsMultiSorting = false;
            m_settings.MultiSorting.Clear();

            UpdateControls();
        }

        /// <summary>
        /// Obsługuje zmianę wybranego elementu na liście widocznych elementów.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxVisible_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Obsługuje zmianę wybranego elementu na liście ukrytych elementów.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxHidden_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Obsługuje zdarzenie zmiany wartości checkboxa - "automatyczna" szerokość. 
        /// Uaktualnia ustawienia odpowiednio do wybranej przez użytkownika opcji.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAutoWidth_CheckedChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            if (cbAutoWidth.Checked)
            {
                this.numWidth.Enabled = false;
                prop.Width = DGCColumnProperties.AUTO_WIDTH;
            }
            else
            {
                this.numWidth.Enabled = true;
                prop.Width = (int)numWidth.Value;
            }
        }

        /// <summary>
        /// Obsługuje zmianę wartości liczby miejsc po przecinku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numPrecision_ValueChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            prop.Precision = (int)numPrecision.Value;
        }

        /// <summary>
        /// Obsługuje zmianę tekstu w polu z wyświetlaną nazwą kolumny.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;

            prop.DisplayName = textBoxNazwa.Text;

            // The check runs on the name after DropSuffix, so brackets inside the suffix part do
            // not trigger the warning.
            if (DGCColumnProperties.DropSuffix(textBoxNazwa.Text).IndexOfAny(new char[] {'[', ']'}) >= 0)
            {
                errorProvider.SetError(textBoxNazwa, T.R("UWAGA: znaki [ oraz ] są znakami specjalnymi wykorzystywanymi przez program w nazwach kolumn. Niewłaściwe ich użycie może spowodować, że kolumny będą wyświetlane nieprawidłowo."));
            }
            else
            {
                errorProvider.Clear();
            }
        }

        /// <summary>
        /// Obsługuje zmianę wartości 'szerokość kolumny'.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            prop.Width = (int)numWidth.Value;
        }

        /// <summary>
        /// Obsługuje zmianę checkboxa "Sumuj".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSum_CheckedChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            prop.Summed = chkSum.Checked;
        }

        /// <summary>
        /// Obsługuje zmianę tekstu w polu akcji sumowania.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSumPhrase_TextChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            prop.SumPhrase = txtSumPhrase.Text;
        }

        /// <summary>
        /// Obsługuje zmianę wybranego elementu na liście z formatami daty (krótkimi lub długimi).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;

            int formatNum = ComboHelper.GetSelectedValueInt(cmbDateFormat);
            // Only values that exist in DGCDateTimeFormat are stored. Any other value leaves the
            // column's format unchanged.
            if (Enum.IsDefined(typeof(DGCDateTimeFormat), formatNum))
            {
                prop.DateFormat = (DGCDateTimeFormat)formatNum;
            }
        }

        /// <summary>
        /// Uaktualnia wygląd kontrolek na podstawie stanu listy ukrytych i wyświetlanych elementów.
        /// </summary>
        private void UpdateControls()
        {
            if (this.listBoxHidden.SelectedItem != null)
            {
                buttonAdd.Enabled = true;
            }
            else
            {
                buttonAdd.Enabled = false;
            }


            if (this.listBoxVisible.SelectedIndex > 0)
            {
                buttonUp.Enabled = true;
            }
            else
            {
                buttonUp.Enabled = false;
            }

            if (listBoxVisible.SelectedIndex < listBoxVisible.Items.Count - 1 && listBoxVisible.SelectedItem != null)
            {
                buttonDown.Enabled = true;
            }
            else
            {
                buttonDown.Enabled = false;
            }

            // Assigning control values below fires their change handlers, which write the shown
            // values back into the selected column. Changing the order or the values here changes
            // what gets stored.
            if (this.listBoxVisible.SelectedItem != null)
            {
                DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
                buttonRemove.Enabled = true;
                textBoxNazwa.Enabled = cbAutoWidth.Enabled = true;

                textBoxNazwa.Text = prop.DisplayName ?? "";
                txtSumPhrase.Text = prop.SumPhrase;
                chkSum.Checked = prop.Summed;

                this.chkSum.Enabled = this.lblSumPhrase.Enabled = this.txtSumPhrase.Enabled = prop.IsSummable;

                if (prop.IsPrecisionable)
                {
                    numPrecision.Enabled = true;
                    numPrecision.Value = prop.Precision;
                }
                else
                {
                    numPrecision.Enabled = false;
                    numPrecision.Value = 0;
                }

                if (prop.Width == DGCColumnProperties.AUTO_WIDTH)
                {
                    numWidth.Enabled = false;
                    // Set before the box is ticked, whose handler then stores the automatic width
                    // over the 100 this writes.
                    numWidth.Value = 100;
                    cbAutoWidth.Checked = true;
                }
                else
                {
                    numWidth.Enabled = true;
                    // NumericUpDown throws when Value is outside Minimum..Maximum (1..1000 here).
                    // Wider stored widths show as 1000.
                    if (prop.Width > numWidth.Maximum)
                    {
                        numWidth.Value = numWidth.Maximum;
                    }
                    else
                    {
                        numWidth.Value = prop.Width;
                    }

                    cbAutoWidth.Checked = false;
                }

                if (prop.SqlTypeName != null && SqlUtils.IsDateType(prop.SqlTypeName))
                {
                    this.lblDateFormat.Visible = this.cmbDateFormat.Visible = true;
                    ComboHelper.SelectItemWithValue(this.cmbDateFormat, (int)prop.DateFormat);
                }
                else
                {
                    this.lblDateFormat.Visible = this.cmbDateFormat.Visible = false;
                }

                this.cmbAggregateFunction.Enabled = this.chkGrouping.Checked && prop.IsSummable;
                if (!Str.IsEmpty(prop.AggregateFunction))
                    this.cmbAggregateFunction.SelectedItem = prop.AggregateFunction;
                else
                    this.cmbAggregateFunction.SelectedItem = "";
            }
            else
            {
                buttonRemove.Enabled = false;
                cbAutoWidth.Enabled = textBoxNazwa.Enabled = numPrecision.Enabled = numWidth.Enabled = false;
                textBoxNazwa.Text = "";
                numWidth.Value = 100;
                numPrecision.Value = 0;
                this.chkSum.Enabled = this.txtSumPhrase.Enabled = this.lblSumPhrase.Enabled = false;
                this.lblDateFormat.Visible = this.cmbDateFormat.Visible = false;
                this.cmbAggregateFunction.SelectedItem = "";
                this.cmbAggregateFunction.Enabled = false;
            }

            // The checkboxes show the inverse of the setting: checked means resizing is not
            // allowed.
            this.chkBlockRowHeight.Checked = !this.m_settings.AllowUserToResizeRows;
            this.chkBlockColumnsWidth.Checked = !this.m_settings.AllowUserToResizeColumns;

            // Clears the bracket warning raised while textBoxNazwa was refilled above. The warning
            // only appears once the user edits the name.
            errorProvider.Clear();
        }

        /// <summary>
        /// Obsługuje zdarzenie wyciśnięcia przycisku 'OK'. Przed zapisaniem ustawień sprawdza czy 
        /// użytkonik wpisał poprawne dane.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (VerifyData())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Checks if all user data is correct, displays appropriate messages
        /// </summary>
        /// <returns></returns>
        private bool VerifyData()
        {
            // Grouping is refused while any sub-filter is active.
            if (this.chkGrouping.Checked && this.m_filter != null && this.m_filter.SubFilters.Count > 0)
            {
                MsgBox.ShowWarning("Wyłącz filtrowanie wyników przed aktywowaniem grupowania.");
                return false;
            }

            Dictionary<string, string> sumPhraseCounter = new Dictionary<string,string>();

            // Only visible columns are checked. Hidden columns with Summed set pass no matter what
            // their summary word is.
            for (int i = 0; i < this.listBoxVisible.Items.Count; i++)
            {
                DGCColumnProperties prop = (DGCColumnProperties)this.listBoxVisible.Items[i];
                if (prop.Summed)
                {
                    if (prop.SumPhrase == null || prop.SumPhrase.Trim() == "")
                    {
                        MsgBox.ShowWarning("Słowo podsumowujące dla kolumny @1 nie może być puste.", prop.Name);
                        return false;
                    }
                }

                if (prop.Summed)
                {
                    // Duplicates are matched by exact, case-sensitive text. "Total" and "total",
                    // or words differing only in spaces, count as different.
                    if (sumPhraseCounter.ContainsKey(prop.SumPhrase))
                    {
                        MsgBox.ShowWarning("Dla kolumn '@1' oraz '@2' użyto tego samego słowa podsumowującego '@3'", sumPhraseCounter[prop.SumPhrase], prop.Name, prop.SumPhrase);
                        return false;
                    }

                    sumPhraseCounter[prop.SumPhrase] = prop.Name;
                }

                // With grouping on, every visible column must have a sortable SQL type. The first
                // one that fails blocks saving.
                if (this.chkGrouping.Checked && !SqlUtils.IsSortable(prop.SqlTypeName))
                {
                    MsgBox.ShowWarning("Nie można grupować wyników jeśli kolumna '@1' jest widoczna.", prop.Name);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Obsługuje podwójne kliknięcie na wybrany element listy ukrytych elementów. Przenosi 
        /// daną pozycję na listę wyświetlanych elementów.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxHidden_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int n = listBoxHidden.IndexFromPoint(e.Location);
            // IndexFromPoint gives -1 when the double-click lands below the last item. This stops
            // a click on empty space from moving the current selection.
            if (n == -1) return;

            DGCColumnProperties prop = (DGCColumnProperties)listBoxHidden.SelectedItem;
            if (prop == null) return;

            this.listBoxHidden.Items.Remove(prop);
            this.listBoxVisible.Items.Add(prop);
            // Clearing first leaves only the moved column selected.
            this.listBoxVisible.ClearSelected();
            this.listBoxVisible.SelectedItem = prop;
            this.UpdateControls();
        }

        /// <summary>
        /// Obsługuje podwójne kliknięcie na wybrany element listy widocznych elementów. Przenosi 
        /// daną pozycję na listę ukrytych elementów.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxVisible_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int n = listBoxVisible.IndexFromPoint(e.Location);
            if (n == -1) return;

            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;

            this.listBoxVisible.Items.Remove(prop);
            this.listBoxHidden.Items.Add(prop);
            // listBoxHidden allows several selected items. Clearing first leaves only the moved
            // column selected.
            this.listBoxHidden.ClearSelected();
            this.listBoxHidden.SelectedItem = prop;
            this.UpdateControls();
        }

        /// <summary>
        /// Checks for change in a CheckBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBlockRowHeight_CheckedChanged(object sender, EventArgs e)
        {
            // Written straight into m_settings, so the change stays even if the dialog is
            // cancelled.
            m_settings.AllowUserToResizeRows = !this.chkBlockRowHeight.Checked;
        }

        /// <summary>
        /// Checks for change in a CheckBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBlockColumnsWidth_CheckedChanged(object sender, EventArgs e)
        {
            m_settings.AllowUserToResizeColumns = !this.chkBlockColumnsWidth.Checked;
        }

        /// <summary>
        /// Event handler for CHECKBOX: chkGrouping.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkGrouping_CheckedChanged(object sender, EventArgs e)
        {
            this.lblAggregateFunction.Enabled = this.chkGrouping.Checked;
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            // The aggregate function can only be picked when grouping is on, a visible column is
            // selected and that column is summable.
            this.cmbAggregateFunction.Enabled = this.chkGrouping.Checked && prop != null && prop.IsSummable;
        }

        /// <summary>
        /// Event handler for SELECT: cmbAggregateFunction.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAggregateFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            DGCColumnProperties prop = (DGCColumnProperties)listBoxVisible.SelectedItem;
            if (prop == null) return;
            // A missing selection is stored as an empty string, the same as choosing the blank
            // first entry, which means no aggregate function.
            prop.AggregateFunction = this.cmbAggregateFunction.SelectedItem?.ToString() ?? "";
        }

        /// <summary>
        /// Event handler for BUTTON: btnRestoreSavedLayout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestoreSavedLayout_Click(object sender, EventArgs e)
        {
            // Retry is returned instead of OK or Cancel so the caller can tell a request to
            // restore the saved layout apart from the others.
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }
    }
}
