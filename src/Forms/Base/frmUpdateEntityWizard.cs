/*
 * Runs a three-step wizard that changes one column in many entities at once: step 1 picks the
 * entities in lbEntities, step 2 picks exactly one column in lbColumns, and step 3 shows the
 * editor panel that matches that column's type. Next validates the current panel, saves it, then
 * moves the wizard on; each step change updates the title and fills the editor panel. Finish
 * validates and saves again, then closes with DialogResult.OK. Subclasses supply the columns
 * through GetColumns and run the update through UpdateEntities, using the three SQL builders at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO;
using magazyn.Logika.Binding;
using System.Drawing.Imaging;

namespace magazyn.Forms.Base
{
    public partial class frmUpdateEntityWizard : Form
    {
        /// <summary>
        /// Inserted into the step title and the Finish error message.
        /// </summary>
        public string GenitiveEntityName { get; set; }
        /// <summary>
        /// Spliced into the UPDATE text and passed to the column-values lookup for the combo panel.
        /// </summary>
        public string EntityDbTableName { get; set; }
        public string EntityDbIDColumnName { get; set; }
        private List<Article> m_articles = new List<Article>();

        public frmUpdateEntityWizard()
        {
            InitializeComponent();
            T.Translate(this);            
        }

        /// <summary>
        /// The base list is empty, so lbColumns stays empty and step 2 can never pass its
        /// exactly-one-column check.
        /// </summary>
        protected virtual List<EntityColumn> GetColumns()
        {
            return new List<EntityColumn>();
        }

        /// <summary>
        /// Items are added as EntityColumn objects, so CheckedItems can be cast back to them later.
        /// The designer sets NrKroku to 2, so this resets it to step 1. Calling the radio handler
        /// by hand applies the enabled states for the designer's default choice, rbNewValue.
        /// </summary>
        private void frmUpdateArticlesWizard_Load(object sender, EventArgs e)
        {
            List<EntityColumn> cols = GetColumns();
            cols.Sort((col1, col2) => string.Compare(col1.DisplayName, col2.DisplayName));
            lbColumns.Items.AddRange(cols.ToArray());
            ucWizard1.NrKroku = 1;
            newValueRadioButtons_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// All three radio buttons share this handler, so only the input tied to the checked button
        /// stays enabled. VerifyInputData checks txtNewValue only while it is enabled.
        /// </summary>
        private void newValueRadioButtons_CheckedChanged(object sender, EventArgs e)
        {
            txtNewValue.Enabled = rbNewValue.Checked;
            numPercentChange.Enabled = rbPercentChange.Checked;
            numValueChange.Enabled = rbValueChange.Checked;
        }

        /// <summary>
        /// SavePanelData runs before the step changes, so on step 2 Panel3 is already set to the
        /// right editor when step 3 loads. Any exception, such as an unsupported column type, is
        /// reported and the wizard stays on the current step.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try
            {
                if (VerifyInputData())
                {
                    SavePanelData();
                    ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania kreatora: @1", ex.Message);
            }
        }

        /// <summary>
        /// Going back skips validation and saving; the controls keep their checks and values.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Validation runs first, so an invalid panel keeps the form open. The form closes only if
        /// SavePanelData does not throw.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (!VerifyInputData())
                return;
            try
            {
                SavePanelData();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas modyfikowania @1: @2", GenitiveEntityName, ex.Message);
            }
        }

        /// <summary>
        /// The total of 3 steps is fixed text; for example, on step 2 the title ends in "- krok
        /// 2/3". The step has already changed when LoadPanelData fails, so the panel may show stale
        /// labels.
        /// </summary>
        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            lblTitle1.Text = T.R("Grupowa zmiana") + " " + GenitiveEntityName + " - " + T.R("krok") + " " + ucWizard1.NrKroku.ToString() + "/3";
            try
            {
                LoadPanelData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        /// <summary>
        /// ItemCheck fires before the clicked item's state changes, so unchecking every other
        /// checked index makes the list behave as single choice.
        /// </summary>
        private void lbColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            foreach (int index in lbColumns.CheckedIndices)
            {
                if (e.Index != index)
                {
                    lbColumns.SetItemChecked(index, false);
                }
            }
        }

        /// <summary>
        /// The image is cloned and the loaded copy is disposed, so the control does not keep using
        /// the Image that Image.FromFile opened. The path is stored only after a successful load,
        /// so a bad file leaves the previous path and picture in place.
        /// </summary>
        private void btnImageOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Image File (*.jpg;*.gif;*.png;*.bmp;*.tif)|*.jpg;*.gif;*.png;*.bmp;*.tif";
            dlg.Multiselect = false;
            dlg.Title = T.R("Wybierz plik");
            if (!string.IsNullOrEmpty(txtImagePath.Text))
                dlg.FileName = txtImagePath.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (Image ref_image = Image.FromFile(dlg.FileName))
                    {
                        picImage.Image = (Image)ref_image.Clone(); 
                    }
                    txtImagePath.Text = dlg.FileName;
                }
                catch (Exception ex)
                {
                    MsgBox.ShowWarning("Błąd podczas ładowania pliku: @1", ex.Message);
                }
            }
        }


        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbEntities.Items.Count; ++i)
                lbEntities.SetItemChecked(i, true);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbEntities.Items.Count; ++i)
                lbEntities.SetItemChecked(i, false);
        }

        /// <summary>
        /// Only Article items get their Name as display text; other item types keep the default
        /// text.
        /// </summary>
        private void lbArticles_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem is Article)
            {
                Article a = (Article)e.ListItem;
                e.Value = a.Name;
            }
        }

        /// <summary>
        /// Runs only on step 3. CheckedItems[0] relies on step 2 having accepted exactly one
        /// checked column. Each branch labels the panel chosen by SavePanelData with the column's
        /// display name.
        /// </summary>
        private void LoadPanelData()
        {
            if (ucWizard1.NrKroku == 3)
            {
                EntityColumn col = (EntityColumn)lbColumns.CheckedItems[0];
                if (ucWizard1.ActivePanel == pnlModifyBool)
                {
                    chkNewValue.Text = col.DisplayName;
                }
                else if (ucWizard1.ActivePanel == pnlModifyLORMENEX)
                {
                    lblNewValueLORMENEX.Text = col.DisplayName;
                    // Clearing first lets the control rebind with the current column's query when
                    // the user returns to step 3 after choosing a different column.
                    lormenexNewValue.ClearBind();
                    lormenexNewValue.BindFromFile(col.LormenexFileWithQuery, col.LormenexIdColumn, col.LormenexNameColumn, col.SqlParams);
                }
                else if (ucWizard1.ActivePanel == pnlModifyValue)
                {
                    grpNewValue.Text = col.DisplayName;
                }
                else if (ucWizard1.ActivePanel == pnlModifyString)
                {
                    lblNewStringValue.Text = col.DisplayName;
                }
                else if (ucWizard1.ActivePanel == pnlModifyCombo)
                {
                    List<string> records = DedicatedColumnsDAO.Instance.GetColumnValues(EntityDbTableName, col.DedicatedColumn);
                    // Clearing first stops values from piling up when step 3 is entered more than
                    // once.
                    cmbNewValue.Items.Clear();
                    cmbNewValue.Items.AddRange(records.ToArray());
                }
                else if (ucWizard1.ActivePanel == pnlModifyPhoto)
                {
                    lblImageModify.Text = col.DisplayName;
                }
            }
        }

        /// <summary>
        /// Acts only when leaving step 2. Panels 3 to 8 are cleared first so that exactly one
        /// editor panel follows the column step, chosen by column type. For example, a Location
        /// column maps to pnlModifyLORMENEX.
        /// </summary>
        protected virtual void SavePanelData()
        {
            if (ucWizard1.ActivePanel == pnlColumns)
            {
                ucWizard1.Panel3 = ucWizard1.Panel4 = ucWizard1.Panel5 = ucWizard1.Panel6 = ucWizard1.Panel7 = ucWizard1.Panel8 = null;
                EntityColumn col = (EntityColumn)lbColumns.CheckedItems[0];
                if (col.Type == EntityColumnTypes.Bool || col.Type == EntityColumnTypes.Service || col.Type == EntityColumnTypes.UseSerialNumbers)
                {
                    ucWizard1.Panel3 = pnlModifyBool;
                }
                else if (col.Type == EntityColumnTypes.ForeignKey || col.Type == EntityColumnTypes.Location)
                {
                    ucWizard1.Panel3 = pnlModifyLORMENEX;
                }
                else if (col.Type == EntityColumnTypes.Decimal || col.Type == EntityColumnTypes.Integer)
                {
                    ucWizard1.Panel3 = pnlModifyValue;
                    // The column's minimum is applied so that txtNewValue can enforce it.
                    txtNewValue.MinValue = col.MinValue;
                }
                else if (col.Type == EntityColumnTypes.String)
                {
                    ucWizard1.Panel3 = pnlModifyString;
                }
                else if (col.Type == EntityColumnTypes.Combo)
                {
                    ucWizard1.Panel3 = pnlModifyCombo;
                }
                else if (col.Type == EntityColumnTypes.Image)
                {
                    ucWizard1.Panel3 = pnlModifyPhoto;
                }
                else
                    throw new Exception("unsupported type of article column: " + col.Type.ToString());
                return;
            }
        }

        /// <summary>
        /// Panels with no branch here, such as the bool, string, combo and image panels, always
        /// pass.
        /// </summary>
        protected virtual bool VerifyInputData()
        {
            if (ucWizard1.ActivePanel == pnlIntro)
            {
                if (lbEntities.CheckedItems.Count == 0)
                {
                    MsgBox.ShowWarning("Proszę wybrać co najmniej jeden obiekt.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlColumns)
            {
                if (lbColumns.CheckedItems.Count != 1)
                {
                    MsgBox.ShowWarning("Proszę wybrać dokładnie jedną kolumnę.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlModifyLORMENEX)
            {
                // int.MinValue is the designer's starting SelectedID, so this means no value was
                // picked.
                if (lormenexNewValue.SelectedID == int.MinValue)
                {
                    MsgBox.ShowWarning("Proszę wybrać konkretną wartość.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlModifyValue)
            {
                // Percent and amount changes are not checked here; their NumericUpDown controls
                // limit input to the range -100 to 100.
                if (txtNewValue.Enabled)
                    if (txtNewValue.FormatError || string.IsNullOrEmpty(txtNewValue.Text.Trim()))
                    {
                        MsgBox.ShowWarning("Proszę wprowadzić poprawną wartość.");
                        return false;
                    }
            }
            return true;
        }

        protected void UpdateEntitiesValueChange(EntityColumn column, decimal value)
        {
            string sqlUpdate = "UPDATE "+this.EntityDbTableName+" SET [" + column.Name + "] = CASE WHEN [" + column.Name + "] + @Val < 0 THEN 0 ELSE [" + column.Name + "] + @Val END WHERE "+EntityDbIDColumnName+" = @ID";
            UpdateEntities(sqlUpdate, value,column);
        }

        protected void UpdateEntitiesPercentChange(EntityColumn column, decimal value)
        {
            string sqlUpdate = "UPDATE " + this.EntityDbTableName + " SET [" + column.Name + "] = [" + column.Name + "] * (1 + @Val/100) WHERE " + EntityDbIDColumnName + " = @ID";
            UpdateEntities(sqlUpdate, value, column);
        }

        protected void UpdateEntitiesNewValue(EntityColumn column, object value )
        {
            string sqlUpdate = "UPDATE " + this.EntityDbTableName + " SET [" + column.Name + "] = @Val WHERE " + EntityDbIDColumnName + " = @ID";
            UpdateEntities(sqlUpdate, value, column);
        }

        protected virtual void UpdateEntities(String sqlUpdate, Object value, EntityColumn column)
        {
        }
    }
}
