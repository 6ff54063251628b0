/*
 * Lets the user tick which document types show a document dedicated column, and rewrites the
 * column's type rules when OK is pressed. The constructor lists only the types that match the
 * column's table and ticks each one from its existing rules. btnAll_Click ticks every row.
 * btnOK_Click keeps the product-specific rules, rebuilds the others from the ticks and recomputes
 * IsLimited. Cancel leaves the column as it was, because only btnOK_Click writes to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Enums;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;

namespace magazyn.Forms.DedicatedColumns
{
    /// <summary>
    /// Limits a document dedicated column to chosen document types. Only the types whose
    /// documents use the column's table are listed; an unticked type gets a hidden rule. Rules for
    /// product or non-product lines only are kept as they were.
    /// </summary>
    public partial class frmDedicatedColumnLimitations : Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// The column being edited; btnOK_Click writes the new rule list and IsLimited back into
        /// it.
        /// </summary>
        private DedicatedColumn m_column;

        public frmDedicatedColumnLimitations(ref DedicatedColumn column, string tableName)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_column = column;
            Text = Text + " - " + column.Name;

            foreach (DocumentType type in DocumentTypeManager.Instance.Types)
            {
                if (!IsTypeOfTable(type.Type, tableName))
                    continue;

                // A type starts ticked, and only a rule for that type with IsProduct Unset can
                // untick it; if several such rules match, the last one decides. While the column
                // is not limited every type stays ticked whatever its rules say: for example,
                // IsLimited false plus a hidden rule for a type still shows that type ticked.
                bool visible = true;
                foreach (DedicatedColumnLimitation limit in column.DocTypeLimitations)
                {
                    if (limit.DocType.Equals(type.Type) && limit.IsProduct == Trilean.Unset)
                        visible = !column.IsLimited || limit.IsVisible;
                }
                // Each item carries its type value, so btnOK_Click can build one rule per row.
                clbValues.Items.Add(new ComboItem<RRM>(type.Name, type.Type), visible);
            }
        }

        /// <summary>
        /// Whether documents of this type keep their dedicated fields in the given table.
        /// </summary>
        private static bool IsTypeOfTable(RRM type, string tableName)
        {
            switch (tableName)
            {
                case DedicatedColumnTables.RuchMagazynowy:
                case DedicatedColumnTables.ElementRuchuMagazynowego:
                case DedicatedColumnTables.AssemblyLines:
                    return DocHlpr.IsWarehouseTransferType(type);
                case DedicatedColumnTables.Invoices:
                case DedicatedColumnTables.InvoiceLines:
                    return DocHlpr.IsInvoiceType(type);
                case DedicatedColumnTables.Orders:
                case DedicatedColumnTables.OrderLines:
                    return DocHlpr.IsOrderType(type);
                case DedicatedColumnTables.RentalDocuments:
                case DedicatedColumnTables.RentalDocumentLines:
                    return DocHlpr.IsRentalType(type);
                case DedicatedColumnTables.Reservations:
                case DedicatedColumnTables.ReservationLines:
                    return DocHlpr.IsReservationType(type);
                case DedicatedColumnTables.CustomDocuments:
                case DedicatedColumnTables.CustomDocumentLines:
                    return DocHlpr.IsCustom(type);
                // Any other table name lists every document type.
                default:
                    return true;
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbValues.Items.Count; i++)
                clbValues.SetItemChecked(i, true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<DedicatedColumnLimitation> limits = new List<DedicatedColumnLimitation>();
            foreach (DedicatedColumnLimitation limit in m_column.DocTypeLimitations)
            {
                // Rules with IsProduct set are not shown in this dialog, so they are carried over
                // unchanged; all old Unset rules are dropped here and rebuilt below.
                if (limit.IsProduct != Trilean.Unset)
                    limits.Add(limit);
            }

            bool limited = false;
            for (int i = 0; i < clbValues.Items.Count; i++)
            {
                bool visible = clbValues.GetItemChecked(i);
                RRM type = ((ComboItem<RRM>)clbValues.Items[i]).Value;
                // Every listed type gets an explicit rule, ticked or not, so afterwards Unset
                // rules exist only for the types listed in this dialog.
                limits.Add(new DedicatedColumnLimitation(type, Trilean.Unset, visible));
                if (!visible)
                    limited = true;
            }

            m_column.DocTypeLimitations = limits;
            // The column counts as limited when any rule hides it, including a kept product rule:
            // with all types ticked but a product rule whose IsVisible is false, IsLimited is
            // still true.
            m_column.IsLimited = limited || limits.Exists(l => !l.IsVisible);

            // An OK result tells the caller that the column was changed.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
