/*
 * Shows the stored templates of one template type, optionally narrowed to one sub-type, and,
 * depending on the mode given to the constructor, opens, overwrites or saves a template, sets the
 * default template, or views templates and joins several of them. The constructor adapts the
 * layout to the mode and then fills the checked list through LoadTemplates. The checked state of
 * the list marks the default template: ItemCheck keeps at most one item checked, and FormClosing
 * refuses to close while none is. Results go back to the caller through the internal selected*
 * fields, and in Save mode selectedXML is written as the template data, so it must be filled
 * before a button is pressed.
 */
namespace magazyn.MIRALIO.UI.Dialogs
{
    using magazyn;
    using magazyn.Commons.Utils;
    using magazyn.Forms.Utils;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Managers;
    using magazyn.MIRALIO.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// Pairs a BARCODETYPE value with a display name; both can be replaced later through the
    /// properties.
    /// </summary>
    internal class CodingComboBoxItem
    {
        private BARCODETYPE m_coding;
        private string m_name = "";

        /// <summary>
        /// Coding type
        /// </summary>
        public BARCODETYPE Coding
        {
            get { return m_coding; }
            set { m_coding = value; }
        }

        /// <summary>
        /// Name property.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// C-tor
        /// </summary>
        /// <param name="code">Coding type</param>
        /// <param name="name">Name</param>
        public CodingComboBoxItem(BARCODETYPE code, string name)
        {
            m_name = name;
            m_coding = code;
        }
    }

    /// <summary>
    /// Form encapsulating templates.
    /// </summary>
    public partial class frmTemplates : Form
    {
        private TemplateMode m_mode;
        private TemplateType m_type = TemplateType.Towary;
        private string m_subType;
        /// <summary>
        /// Stays false until the constructor has loaded the list, so ItemCheck does not clear other
        /// items or store a default while the dialog is being built.
        /// </summary>
        private bool bEvents = false;
        /// <summary>
        /// False for document templates and reports. For those, LoadTemplates does not check the
        /// default template, and ItemCheck reverts user checks, except in View mode.
        /// </summary>
        private bool m_canModifyDefaultFlag = true;
        /// <summary>
        /// True only while LoadTemplates runs, so the programmatic check of the default item does
        /// not go through ItemCheck.
        /// </summary>
        private bool m_reloadingTemplates;
        internal int selectedID;
        /// <summary>
        /// -1 means no template is being edited; LoadDocTypes reads a stored document type only
        /// when this is greater than 0.
        /// </summary>
        private int m_templateID = -1;
        internal string selectedName = "";
        internal string selectedXML = "";
        /// <summary>
        /// Set only by Save.
        /// </summary>
        internal string languageCode = "";

        /// <summary>
        /// A null sub-type means templates of every sub-type are listed.
        /// </summary>
        internal frmTemplates(TemplateMode mode, TemplateType type) : this(mode, type, null)
        {            
        }
        /// <summary>
        /// Passes -1 as the template id, so no document type is preselected.
        /// </summary>
        internal frmTemplates(TemplateMode mode, TemplateType type, string subType)
            :this(mode,type,subType,-1)
        { }

        internal frmTemplates(TemplateMode mode, TemplateType type, string subType, int templateID)
        {
            InitializeComponent();

            T.Translate(this);

            m_subType = subType;
            m_mode = mode;
            m_type = type;
            m_templateID = templateID;
            // Document template types and reports get no default marker in this dialog.
            m_canModifyDefaultFlag = !TemplatesHelper.IsDocumentTemplateType(type) && type != TemplateType.Raporty;

            if (mode == TemplateMode.Save)
            {
                grpNewTemplate.Visible = true;
                btnOpen.Text = T.R("&Nadpisz");
                grpTemplates.Text = T.R("Wybierz szablon, który chcesz nadpisać:");
                this.AcceptButton = btnSave;

                // Fills and preselects the document type combo; it is shown only in this mode.
                LoadDocTypes();
            }
            else if (mode == TemplateMode.Open)
            {
                // Removes the space of the two hidden group boxes plus a 10 px gap for each. With
                // the designer sizes of 48 and 46, the form shrinks by 58 + 56 = 114 pixels.
                this.Height = this.Height - (grpNewTemplate.Height + 10) - (this.grpDocType.Height + 10);                
            }
            else if (mode == TemplateMode.SetDefault)
            {
                grpTemplates.Text = T.R("Zaznacz na liście poniżej domyślny szablon wydruku:");
                btnOpen.Text = T.R("&Zatwierdź");
                this.Height = this.Height - (grpNewTemplate.Height + 10) - (this.grpDocType.Height + 10);
            }
            else if (mode == TemplateMode.View)
            {
                btnJoin.Visible = true;
                // View mode only lists templates and joins them, so there is nothing to open and
                // no cancel button.
                btnOpen.Visible = btnCancel.Visible = false;
                this.Height = this.Height - (grpNewTemplate.Height + 10) - (this.grpDocType.Height + 10);
            }
            else
                throw new Exception("unsupported mode");

            chkDefaultInAllWarehouses.Visible = (mode == TemplateMode.SetDefault);
            grpDocType.Visible = mode == TemplateMode.Save && TemplatesHelper.IsDocumentTemplateType(m_type);
            // LoadDocTypes may leave chkDocType unchecked without raising CheckedChanged, so the
            // combo state is synchronised here.
            cmbDocType.Enabled = chkDocType.Checked;

            LoadTemplates();
            // Enabled only after LoadTemplates, which is the last step that changes the list.
            bEvents = true;
        }

        /// <summary>
        /// Lists the document types allowed for the template type, each as a ComboItem holding its
        /// name and its numeric value. When an existing template is edited and already has a
        /// document type, that type is checked and selected; otherwise the assignment starts
        /// unchecked with nothing selected.
        /// </summary>
        private void LoadDocTypes()
        {
            if (!TemplatesHelper.IsDocumentTemplateType(m_type))
                return;

            foreach (var t in TemplatesHelper.GetDocumentsTypesByTemplateType(m_type))
                cmbDocType.Items.Add(new ComboItem(DocumentTypeManager.Instance[t].Name, (int)t));

            RRM selectedDocType = null;

            if (m_templateID > 0)
                selectedDocType = TemplatesHelper.GetTemplateDocumentType(m_templateID);

            if (selectedDocType == null)
            {
                chkDocType.Checked = false;
                cmbDocType.SelectedIndex = -1;
            }
            else
            {
                chkDocType.Checked = true;
                ComboHelper.SelectItemWithValue(cmbDocType, (int)selectedDocType);                
            }
        }

        private void LoadTemplates()
        {
            m_reloadingTemplates = true;
            // Read before the list is cleared, so the default can be marked while the rows are
            // added.
            int defaultTemplate = TemplatesHelper.GetDefaultTemplate(m_type, m_subType);

            chlTemplates.Items.Clear();
            using (dbReader dbr = new dbReader("Szablony.Select.sql",
                       new SqlParameter("@IDTypuSzablonu", m_type)))
            {
                while (dbr.Read())
                {
                    string subType = dbr.Column("SubType");
                    // A null sub-type accepts every row; otherwise only rows whose SubType matches
                    // exactly, in a case-sensitive comparison, are kept.
                    if (m_subType == null || string.Compare(subType, m_subType) == 0)
                    {
                        int id = dbr.ColumnInt("IDSzablonu");
                        ListItem item = new ListItem(id, dbr.Column("NazwaSzablonu"), dbr.Column("Dane"), dbr.ColumnBool("CzyZlozony"));
                        int index = chlTemplates.Items.Add(item);

                        // Selecting the default item also raises SelectedIndexChanged, which fills
                        // lblInfo for complex templates.
                        if (m_canModifyDefaultFlag && defaultTemplate == id)
                        {
                            chlTemplates.SetItemChecked(index, true);
                            chlTemplates.SetSelected(index, true);
                        }
                    }
                }
            }
            m_reloadingTemplates = false;
        }

        /// <summary>
        /// Open and View copy the selected template into the result fields. Save overwrites the
        /// selected template with selectedXML and its document type. SetDefault stores the default.
        /// Nothing happens without a selected item.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (chlTemplates.SelectedItem == null) return;

            if (m_mode == TemplateMode.Open || m_mode == TemplateMode.View)
            {
                if (chlTemplates.SelectedItem is ListItem)
                {
                    selectedID = (chlTemplates.SelectedItem as ListItem).IDSzablonu;
                    selectedName = (chlTemplates.SelectedItem as ListItem).NazwaSzablonu;
                    selectedXML = (chlTemplates.SelectedItem as ListItem).Dane;
                }
            }
            else if (m_mode == TemplateMode.Save)
            {
                int id = (chlTemplates.SelectedItem as ListItem).IDSzablonu;
                db.SqlNonQuery("Szablony.Update.sql",
                   new SqlParameter("@IDSzablonu", id),
                   new SqlParameter("@Dane", selectedXML));
                selectedID = id;
                selectedName = (chlTemplates.SelectedItem as ListItem).NazwaSzablonu;

                // Writes DBNull when no document type is assigned, so an overwrite can also clear
                // an earlier assignment.
                db.SqlNonQuery("Szablony.UpdateDocType.sql",
                    new SqlParameter("@IDSzablonu", id),
                    db.Par("@DocType", GetSelectedDocumentType()));
            }

            else if (m_mode == TemplateMode.SetDefault)
            {
                // The checked item takes precedence over the highlighted one, because the check
                // marks the default in this mode.
                ListItem defaultItem = chlTemplates.CheckedItems.Count > 0
                    ? chlTemplates.CheckedItems[0] as ListItem
                    : chlTemplates.SelectedItem as ListItem;
                int templateId = defaultItem.IDSzablonu;

                int warehouseId = Magazyny.AktualnyMagazyn.Id;

                // The checkbox is visible only in SetDefault mode; -1 is the warehouse id passed
                // to set the default for all warehouses.
                if (chkDefaultInAllWarehouses.Visible && chkDefaultInAllWarehouses.Checked)
                    warehouseId = -1;

                TemplatesHelper.SetDefaultTemplate(templateId, warehouseId);
            }
            // FormClosing may cancel this close when no template is checked as the default.
            this.Close();
        }

        private void chlTemplates_DoubleClick(object sender, EventArgs e)
        {
            // In View mode a double click does nothing, so it cannot return a template.
            if (m_mode == TemplateMode.View) return;
            btnOpen_Click(sender, e);
        }

        /// <summary>
        /// Inserts a new template with the typed name, the template type, selectedXML, the sub-type
        /// and the document type, and stores the id returned by the insert in selectedID. An empty
        /// name shows a warning and keeps the dialog open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (m_mode == TemplateMode.Save)
            {
                if (txtNewTemplate.Text.Length == 0)
                {
                    MsgBox.ShowWarning("Nazwa szablonu nie może być pusta");
                    return;
                }

                selectedID = db.SqlInt("Szablony.Insert.sql",
                    new SqlParameter("@NazwaSzablonu", txtNewTemplate.Text),
                    new SqlParameter("@IDTypuSzablonu", m_type),
                    new SqlParameter("@Dane", selectedXML),
                    new SqlParameter("@SubType", m_subType.Nullable()),
                    db.Par("@DocType", GetSelectedDocumentType()));
                    selectedName = txtNewTemplate.Text;
            }

            this.Close();
        }

        /// <summary>
        /// Deletes the selected template after confirmation. A template that is part of a complex
        /// template raises ExistComplexTemplateException and gets its own warning. The list is
        /// reloaded whether the delete succeeded or failed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (chlTemplates.SelectedItem == null) return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wybrany szablon?") != DialogResult.Yes) return;

            int id = (chlTemplates.SelectedItem as ListItem).IDSzablonu;
            try
            {
                TemplatesHelper.DeleteTemplate(id);
            }
            catch(ExistComplexTemplateException)
            {
                MsgBox.ShowWarning("Nie można usunąć szablonu dla którego istnieje szablon złożony. Najpierw usuń szablon złożony.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć szablonu. Szczegóły błędu: @1", ex.Message);
            }

            LoadTemplates();
        }

        /// <summary>
        /// The order of checks matters. Reloads are ignored first. View mode allows any number of
        /// checks, which btnJoin relies on even for document types. Non-modifiable types then have
        /// every change reverted.
        /// </summary>
        private void chlTemplates_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_reloadingTemplates)
                return;

            if (m_mode == TemplateMode.View)
                return;

            if (!m_canModifyDefaultFlag)
            {
                e.NewValue = e.CurrentValue;
                return;
            }

            // Only a new check is handled; unchecking the single checked item is allowed and is
            // caught later by FormClosing.
            if (bEvents && e.NewValue == CheckState.Checked)
            {
                for (int i = 0; i < chlTemplates.Items.Count; i++)
                {
                    // Each SetItemChecked raises ItemCheck again with NewValue Unchecked, which
                    // passes through without further action.
                    if (i != e.Index)
                        chlTemplates.SetItemChecked(i, false);
                }

                // Outside SetDefault mode a check is stored as the default at once. The
                // all-warehouses checkbox is hidden in those modes, so the current warehouse is
                // used. SetDefault mode defers storing the default to btnOpen_Click.
                if (m_mode != TemplateMode.SetDefault)
                {
                    int templateId = (chlTemplates.Items[e.Index] as ListItem).IDSzablonu;

                    int warehouseId = Magazyny.AktualnyMagazyn.Id;
                    if (chkDefaultInAllWarehouses.Visible && chkDefaultInAllWarehouses.Checked)
                        warehouseId = -1;

                    TemplatesHelper.SetDefaultTemplate(templateId, warehouseId);
                }
            }
        }

        /// <summary>
        /// Except in View mode, the dialog cannot close while the list has templates but none is
        /// checked as the default, and this also blocks Cancel and Escape. Types whose default flag
        /// cannot be modified are exempt.
        /// </summary>
        private void frmTemplates_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_mode != TemplateMode.View)
            {
                if (m_canModifyDefaultFlag && chlTemplates.Items.Count > 0) 
                {
                    if (chlTemplates.CheckedItems.Count == 0) 
                    {
                        MsgBox.ShowWarning("Zaznacz jeden z szablonów jako domyślny");
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the data of the given template id directly and keeps the language code in
        /// languageCode; it does not change the list or close the dialog.
        /// </summary>
        internal void Save(int id, string xml, string langCode)
        {
            languageCode = langCode;
            db.SqlNonQuery("Szablony.Update.sql",
                  new SqlParameter("@IDSzablonu", id),
                  new SqlParameter("@Dane", xml));

        }

        /// <summary>
        /// Connects several templates into one complex template.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            // Creates a complex template from the checked templates. It needs a document template
            // type, at least two checked items and no complex ones among them. It then asks for a
            // name that must not already exist for this type. The complex template is created
            // first, then each checked id is linked to it, and the list is reloaded. Any exception
            // is shown to the user.
            try
            {
                if (!TemplatesHelper.IsDocumentTemplateType(m_type))
                {
                    MsgBox.ShowWarning("Szablony złożone można tworzyć tylko dla szablonów dokumentów.");
                    return;
                }

                if (chlTemplates.CheckedItems.Count <= 1)
                {
                    MsgBox.ShowWarning("Zaznacz co najmniej dwa szablony z których chcesz utworzyć szablon złożony.");
                    return;
                }

                List<int> ids = new List<int>();
                foreach (ListItem item in chlTemplates.CheckedItems)
                {
                    if (item.IsComplex)
                    {
                        MsgBox.ShowWarning("Nie można tworzyć szablonów złożonych z innych szablonów złożonych.");
                        return;
                    }
                    ids.Add(item.IDSzablonu);
                }

                frmTextInput fti = new frmTextInput(T.R("Nazwa szablonu złożonego"), T.R("Wprowadź nazwę szablonu złożonego"), "", 100);
                fti.InputFieldVerifier = delegate(string name)
                {
                    if (TemplatesHelper.Exists(name, m_type))
                    {
                        MsgBox.ShowWarning("Szablon o podanej nazwie już istnieje.");
                        return false;
                    }
                    return true;
                };

                if (fti.ShowDialog(this) == DialogResult.OK)
                {
                    string name = (string)fti.Result;
                
                    int complexTemplateID = TemplatesHelper.CreateComplexTemplate(name, m_type);
                    foreach (int id in ids)
                    {
                        TemplatesHelper.AddComplexTemplate(id, complexTemplateID);
                    }
                    LoadTemplates();
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }            
        }

        /// <summary>
        /// For a complex template, lblInfo lists the names of its child templates, separated by a
        /// semicolon and a line break; for other items it is cleared.
        /// </summary>
        private void chlTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(chlTemplates.SelectedItem is ListItem))
                return;

            ListItem item = (ListItem)chlTemplates.SelectedItem;
            
            if(item.IsComplex)
            {
                List<string> values = new List<string>();
                foreach (int id in TemplatesHelper.GetChildTemplates(item.IDSzablonu))
                    values.Add(TemplatesHelper.GetTemaplateName(id));

                lblInfo.Text = ListHelper.ToString(values, ";" + Environment.NewLine);
            }
            else
            {
                lblInfo.Text = "";
            }
        }

        private void chkDocType_CheckedChanged(object sender, EventArgs e)
        {
            cmbDocType.Enabled = chkDocType.Checked;
        }

        /// <summary>
        /// Returns DBNull.Value when no document type is assigned or none is selected; otherwise
        /// returns the numeric value stored in the ComboItem by LoadDocTypes, ready to be used as
        /// an SQL parameter.
        /// </summary>
        private object GetSelectedDocumentType()
        {
            if (!chkDocType.Checked || !(cmbDocType.SelectedItem is ComboItem))
                return DBNull.Value;

            return (cmbDocType.SelectedItem as ComboItem).Value;
        }

        #region

        /// <summary>
        /// List item for template.
        /// </summary>
        public class ListItem
        {
            private int m_IDSzablonu;
            private string m_NazwaSzablonu;
            private string m_Dane;
            private bool m_IsComplex;

            public int IDSzablonu
            {
                get { return m_IDSzablonu; }
            }

            public string NazwaSzablonu
            {
                get { return m_NazwaSzablonu; }
            }

            public string Dane
            {
                get { return m_Dane; }
            }

            public bool IsComplex
            {
                get { return m_IsComplex; }
            }

            /// <summary>
            /// Gives the text the checked list displays: the template name, with a translated
            /// suffix for complex templates.
            /// </summary>
            public override string ToString()
            {
                string value = m_NazwaSzablonu;

                if (m_IsComplex)
                    value = value + " (" + T.R("złożony") + ")";

                return value;
            }

            /// <summary>
            /// Holds one row of the template query: id, name, XML data and the complex flag. All
            /// are read-only after construction.
            /// </summary>
            public ListItem(int idSzablonu, string nazwaSzablonu, string dane, bool isComplex)
            {
                m_IDSzablonu = idSzablonu;
                m_NazwaSzablonu = nazwaSzablonu;
                m_Dane = dane;
                m_IsComplex = isComplex;
            }
        }

        #endregion
    }
}
