/*
 * Dialog that creates or edits a document type and, when the base type is the advance invoice,
 * also a paired final-advance-invoice type that is saved alongside it. The constructor decides
 * which stored type is the main one (m_type) and which is the pair (m_typeFZk). Load fills the
 * combos and fields. OK runs VerifyInput, which both validates and copies the form values into
 * those two objects, then saves them through DocumentTypeManager and creates or renames
 * permissions. For types whose IsBasicType is true, only name, short name and VAT can be edited,
 * and a restore-defaults button is shown.
 */
using magazyn.Controls;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Modules;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using System.Text.RegularExpressions;

namespace magazyn.Forms.Documents
{
    public partial class frmDocumentTypeEdit : Form
    {
        /// <summary>
        /// Tracks the current state: it turns false as soon as btnOK_Click stores a saved ID in
        /// m_typeID, unlike m_openedAsNew.
        /// </summary>
        protected bool IsNew
        {
            get { return m_typeID == -1; }
        }

        /// <summary>
        /// -1 means not yet saved. For an advance pair this holds the advance invoice type's ID,
        /// even when the dialog was opened on the final type.
        /// </summary>
        int m_typeID = -1;
        /// <summary>
        /// Fixed in the constructor and never changed, so btnOK_Click can tell create from update
        /// after m_typeID has been assigned.
        /// </summary>
        bool m_openedAsNew;
        /// <summary>
        /// ID of the paired final-advance type; stays -1 until it is resolved in the constructor or
        /// returned by SaveCore.
        /// </summary>
        int m_typeIDFZk = -1;

        public int TypeID
        {
            get { return m_typeID; }
        }

        /// <summary>
        /// Gap between the bottom of grpFZk and the bottom of the form, reused to shrink or grow
        /// the dialog when the group is hidden or shown.
        /// </summary>
        private int m_bottomMargin;

        /// <summary>
        /// Objects that VerifyInput fills and btnOK_Click saves. m_typeFZk stays null for an
        /// existing type that is not an advance one.
        /// </summary>
        DocumentType m_type;
        DocumentType m_typeFZk;

        public frmDocumentTypeEdit(int typeID)
        {
            m_typeID = typeID;
            m_openedAsNew = typeID == -1;
            
            // A new dialog starts with two blank types, both with Id -1, so either can be saved if
            // the advance base type is chosen.
            if (typeID == -1)
            {
                m_type = new DocumentType();
                m_type.Id = -1;

                m_typeFZk = new DocumentType();
                m_typeFZk.Id = -1;
            }
            else
            {
                if (((RRM)typeID).IsBasicType())
                {
                    m_type = DocumentTypeManager.Instance[typeID];
                }
                else
                {
                    m_type = DocumentTypeManager.Instance[typeID];

                    // Example: opened on a final-advance type with ID 7 and RelatedTypeID 5. Then
                    // m_typeIDFZk becomes 7, m_typeID becomes 5 and m_type is type 5, so the form
                    // always treats the advance type as the main one.
                    if (DocHlpr.IsAdvance((RRM)typeID))
                    {
                        if ((RRM)typeID == RRM.FakturaZaliczkowa)
                        {
                            m_typeIDFZk = m_type.RelatedTypeID;
                            m_typeFZk = DocumentTypeManager.Instance[m_typeIDFZk];
                        }
                        else if ((RRM)typeID == RRM.FakturaZaliczkowaKoncowa)
                        {
                            m_typeFZk = m_type;
                            m_typeIDFZk = m_typeID;
                            m_typeID = m_typeFZk.RelatedTypeID;
                            m_type = DocumentTypeManager.Instance[m_typeID];
                        }
                    }
                }
            }

            InitializeComponent();
            T.Translate(this);

            // A base type can only be picked while creating; an existing type keeps its parent.
            cmbBaseType.Enabled = IsNew;

            if (IsNew)
                this.Text = T.R("Nowy typ dokumentu");
            else
                this.Text = T.R("Edycja typu") + ": " + DocumentTypeManager.Instance[m_typeID].Name;

            // Measured right after InitializeComponent, while the layout still has the group
            // visible as designed.
            m_bottomMargin = Height - grpFZk.Bottom;
        }

        private void frmDocumentTypeEdit_Load(object sender, EventArgs e)
        {
            // Basic types have no base type and no pair, so those controls are hidden and the form
            // is cut off below the VAT combo.
            if (m_type.IsBasicType())
            {
                lblBaseType.Visible = cmbBaseType.Visible = false;

                btnDefault.Visible = true;

                grpFZk.Visible = false;
                Height = cmbVat.Bottom + m_bottomMargin;
            }
            else
            {
                // Only base types of active modules are offered; Custom is always added.
                List<int> types = new List<int>();
                if (ModuleManager.IsWarehouseActive())
                {
                    types.Add(RRM.Dostawa.TypeID);
                    types.Add(RRM.Sprzedaz.TypeID);
                    types.Add(RRM.ArkuszSpisowy.TypeID);
                    types.Add(RRM.Kompletacja.TypeID);
                }
                if (ModuleManager.IsOrdersActive())
                {
                    types.Add(RRM.ZamowienieDoDostawcy.TypeID);
                    types.Add(RRM.ZamowienieOdOdbiorcy.TypeID);
                    types.Add(RRM.Oferta.TypeID);
                }
                if (ModuleManager.IsInvoicesActive())
                {
                    types.Add(RRM.Faktura.TypeID);
                    types.Add(RRM.FakturaZaliczkowa.TypeID);
                    types.Add(RRM.FakturaProforma.TypeID);
                }

                types.Add(RRM.Custom.TypeID);
                string typeIDs = ListHelper.ToString(types);

                string query = db.R("RodzajuRuchuMagazynowego.ComboBaseTypes.sql");
                // The ID list is put into the query text by replacing @Types, not passed as a
                // SqlParameter, because it is a comma-style list of values.
                query = query.Replace("@Types", typeIDs);
                db.BindComboTQ(cmbBaseType, query,
                    "IDRodzajuRuchuMagazynowego", "Nazwa");
            }

            db.BindCombo(cmbVat, "VatRates.SelectWithNone.sql",
                 "IDVatRate", "Name", new SqlParameter("@Lang", T.Language));

            // The default VAT rate is preselected, then replaced below by the stored rate when an
            // existing type is edited.
            cmbVat.SelectedValue = VatHelper.Instance.GetDefaultVatRateID();

            if (!IsNew)
            {
                txtName.Text = DocumentTypeManager.Instance[m_typeID].Name;
                txtShortName.Text = DocumentTypeManager.Instance[m_typeID].ShortName;
                cmbVat.SelectedValue = DocumentTypeManager.Instance[m_typeID].DefaultVatRateID;
                ComboHelper.SelectItemWithValue(cmbBaseType, DocumentTypeManager.Instance[m_typeID].ParentDocumentTypeID);

                txtTypeID.Value = m_typeID;

                // The pair fields are filled only for a derived advance type, whose m_typeIDFZk
                // was resolved in the constructor.
                if (DocHlpr.IsAdvance((RRM)m_typeID) && !m_type.IsBasicType())
                {
                    txtNameFZk.Text = DocumentTypeManager.Instance[m_typeIDFZk].Name;
                    txtShortNameFZk.Text = DocumentTypeManager.Instance[m_typeIDFZk].ShortName;
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, with an error icon on the
        /// field and a warning box. On success it writes the trimmed values into m_typeFZk and
        /// m_type, so it must run before any save.
        /// </summary>
        private bool VerifyInput()
        {
            errorProvider.Clear();

            string name = txtName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                errorProvider.SetError(txtName, T.R("Pole nie może być puste."));
                MsgBox.ShowWarning("Pole nie może być puste.");
                return false;
            }

            string sname = txtShortName.Text.Trim();
            if (string.IsNullOrEmpty(sname))
            {
                errorProvider.SetError(txtShortName, T.R("Pole nie może być puste."));
                MsgBox.ShowWarning("Pole nie może być puste.");
                return false;
            }

            if (!VerifyValidCharsInName(txtName.Text) || !VerifyValidCharsInName(txtShortName.Text))
            {
                MsgBox.ShowWarning("Nazwa zawiera niedozwolone znaki.");
                return false;
            }

            // The query receives the name and the current ID (-1 for a new type). Any result other
            // than -1 is treated as the ID of a clashing type and is used for the message.
            int existing = db.SqlInt("RodzajuRuchuMagazynowego.ExistsWithName.sql",
                new SqlParameter("@Name", name), new SqlParameter("@ID", m_typeID));

            if (existing != -1)
            {

                string msg = string.Format(T.R("Typ o nazwie {0} już istnieje: {1}"), name,
                    DocumentTypeManager.Instance[existing]);

                errorProvider.SetError(txtName, msg);
                MsgBox.ShowWarningT(msg);

                return false;
            }

            existing = db.SqlInt("RodzajuRuchuMagazynowego.ExistsWithShortName.sql",
                new SqlParameter("@ShortName", sname), new SqlParameter("@ID", m_typeID));

            if (existing != -1)
            {

                string msg = string.Format(T.R("Typ o skrócie {0} już istnieje: {1}"), sname,
                    DocumentTypeManager.Instance[existing]);

                errorProvider.SetError(txtShortName, msg);
                MsgBox.ShowWarningT(msg);

                return false;
            }

            // The paired final type needs its own non-empty, distinct names, checked against the
            // main type's fields and against the database under its own ID.
            if (IsAdvanceSelectedAsBaseType)
            {
                string nameFZk = txtNameFZk.Text.Trim();
                if (string.IsNullOrEmpty(nameFZk))
                {
                    errorProvider.SetError(txtNameFZk, T.R("Pole nie może być puste."));
                    MsgBox.ShowWarning("Pole nie może być puste.");
                    return false;
                }

                if (!VerifyValidCharsInName(txtNameFZk.Text) || !VerifyValidCharsInName(txtShortNameFZk.Text))
                {
                    MsgBox.ShowWarning("Nazwa zawiera niedozwolone znaki.");
                    return false;
                }

                // Comparison is exact and case-sensitive after trimming, so "Zal" and "zal" are
                // accepted as different.
                if (nameFZk == name)
                {
                    string msg = T.R("Nazwy typów muszą być różne");
                    errorProvider.SetError(txtNameFZk, msg);
                    MsgBox.ShowWarningT(msg);
                    return false;
                }

                string snameFZk = txtShortNameFZk.Text.Trim();
                if (string.IsNullOrEmpty(snameFZk))
                {
                    errorProvider.SetError(txtShortNameFZk, T.R("Pole nie może być puste."));
                    MsgBox.ShowWarning("Pole nie może być puste.");
                    return false;
                }

                if (snameFZk == sname)
                {
                    string msg = T.R("Nazwy skrótowe typów muszą być różne");
                    errorProvider.SetError(txtShortNameFZk, msg);
                    MsgBox.ShowWarningT(msg);
                    return false;
                }

                existing = db.SqlInt("RodzajuRuchuMagazynowego.ExistsWithName.sql",
                    new SqlParameter("@Name", nameFZk), new SqlParameter("@ID", m_typeIDFZk));

                if (existing != -1)
                {
                    string msg = string.Format(T.R("Typ o nazwie {0} już istnieje: {1}"), nameFZk,
                        DocumentTypeManager.Instance[existing]);

                    errorProvider.SetError(txtNameFZk, msg);
                    MsgBox.ShowWarningT(msg);

                    return false;
                }

                existing = db.SqlInt("RodzajuRuchuMagazynowego.ExistsWithShortName.sql",
                    new SqlParameter("@ShortName", snameFZk), new SqlParameter("@ID", m_typeIDFZk));

                if (existing != -1)
                {
                    string msg = string.Format(T.R("Typ o skrócie {0} już istnieje: {1}"), snameFZk,
                        DocumentTypeManager.Instance[existing]);

                    errorProvider.SetError(txtShortNameFZk, msg);
                    MsgBox.ShowWarningT(msg);

                    return false;
                }

                m_typeFZk.Name = nameFZk;
                m_typeFZk.ShortName = snameFZk;

                if (cmbVat.SelectedValue is int)
                    m_typeFZk.DefaultVatRateID = (int)cmbVat.SelectedValue;

                // The paired type is always parented on the final-advance base type, whatever else
                // is selected.
                m_typeFZk.ParentDocumentTypeID = (int)RRM.FakturaZaliczkowaKoncowa;
            }

            int baseID = ComboHelper.GetSelectedValueInt(cmbBaseType);
            // For a basic type the base combo is hidden and unbound, so a value of -1 is accepted
            // only there.
            if (baseID == -1 && !m_type.IsBasicType())
            {
                errorProvider.SetError(cmbBaseType, T.R("Proszę wybrać typ bazowy."));
                MsgBox.ShowWarning("Proszę wybrać typ bazowy.");
                return false;
            }


            m_type.Name = name;
            m_type.ShortName = sname;
            if (cmbVat.SelectedValue is int)
                m_type.DefaultVatRateID = (int)cmbVat.SelectedValue;

            // Only a new type receives a parent; when editing, the stored parent is left as it
            // was.
            if (IsNew)
                m_type.ParentDocumentTypeID = baseID;

            return true;
        }
        private bool VerifyValidCharsInName(string name)
        {
            // Accepts one or more word characters or spaces; \w also matches Unicode letters and
            // digits, so Polish letters pass, but an empty string or any punctuation such as "-"
            // or "/" fails.
            Regex r = new Regex("^[\\w\\d ]+$");
            if (!r.IsMatch(name))
                return false;

            return true;
        }

        private bool IsAdvanceSelectedAsBaseType
        {
            // Drives group visibility, the extra checks in VerifyInput and the second save in
            // btnOK_Click.
            get { return ComboHelper.GetSelectedValueInt(cmbBaseType) == (int)RRM.FakturaZaliczkowa; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Taken from the state at opening, because SaveCore assigns m_typeID and IsNew turns false
            // afterwards, which would pick the wrong permissions branch.
            bool isnew = m_openedAsNew;
            try
            {
                if (VerifyInput() == false)
                    return;

                // Basic types are updated in place; they get no new ID and no permission changes.
                if (m_type.IsBasicType())
                {
                    DocumentTypeManager.Instance.UpdateBasicType(m_type);
                }
                else
                {
                    // SaveCore returns the type's ID or -1 on failure, in which case db.LastError
                    // becomes the message. The main type is saved first so its ID exists for
                    // UpdateRelatedTypes.
                    int savedID = DocumentTypeManager.Instance.SaveCore(m_type);
                    if (savedID == -1)
                        throw new Exception(db.LastError);
                    m_typeID = savedID;

                    if (IsAdvanceSelectedAsBaseType)
                    {
                        int savedIDFZk = DocumentTypeManager.Instance.SaveCore(m_typeFZk);
                        if (savedIDFZk == -1)
                            throw new Exception(db.LastError);
                        m_typeIDFZk = savedIDFZk;

                        // Records the link between the two saved IDs.
                        DocumentTypeManager.Instance.UpdateRelatedTypes(m_typeID, m_typeIDFZk);
                    }

                    // New types get fresh permissions, and edited types get their permission names
                    // updated, for the pair as well when there is one.
                    if (isnew)
                    {
                        PermissionsDAO.Instance.CreatePermissionsForDerivedDocType(m_typeID);
                        if (IsAdvanceSelectedAsBaseType)
                            PermissionsDAO.Instance.CreatePermissionsForDerivedDocType(m_typeIDFZk);
                    }
                    else
                    {
                        PermissionsDAO.Instance.UpdatePermissionsNamesForDerivedDocType(m_typeID);
                        if (IsAdvanceSelectedAsBaseType)
                            PermissionsDAO.Instance.UpdatePermissionsNamesForDerivedDocType(m_typeIDFZk);
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (LMPermissionsException ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas tworzenia uprawnień dla nowych typów dokumentów: @1", ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void cmbBaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pair group is shown only when a derived type has the advance invoice as its
            // base, and the form height follows it.
            if (IsAdvanceSelectedAsBaseType && !m_type.IsBasicType())
            {
                grpFZk.Visible = true;
                Height = grpFZk.Bottom + m_bottomMargin;
            }
            else
            {
                grpFZk.Visible = false;
                Height = cmbVat.Bottom + m_bottomMargin;
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Only basic types have default names; the fields are just refilled, and nothing is
            // saved until OK.
            if (!m_type.IsBasicType())
                return;

            txtName.Text = m_type.GetDefaultName();
            txtShortName.Text = m_type.GetDefaultShortName();
        }
    }
}
