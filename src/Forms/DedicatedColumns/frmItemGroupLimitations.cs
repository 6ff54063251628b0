using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.DedicatedColumns
{
    /// <summary>
    /// Limits an item dedicated column to chosen item groups. The groups are kept by name in
    /// lower case, as the visibility check compares them; no group ticked means no limit.
    /// </summary>
    public partial class frmItemGroupLimitations : Forms.Base.SelvaRioForm
    {
        private DedicatedColumn m_column;

        public frmItemGroupLimitations(ref DedicatedColumn column)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_column = column;
            Text = Text + " - " + column.Name;

            // Groups are per warehouse, so one name may stand for groups of several warehouses.
            using (dbReader r = new dbReader("SELECT DISTINCT [Nazwa] FROM [dbo].[GrupyTowarow] WHERE [Nazwa] IS NOT NULL ORDER BY [Nazwa]"))
            {
                while (r.Read())
                {
                    string name = r.Column("Nazwa");
                    clbValues.Items.Add(name, column.IsLimited && column.ItemGroupLimitations.Contains(name.ToLower()));
                }
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbValues.Items.Count; i++)
                clbValues.SetItemChecked(i, true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> groups = new List<string>();
            foreach (string name in clbValues.CheckedItems)
            {
                if (!groups.Contains(name.ToLower()))
                    groups.Add(name.ToLower());
            }

            m_column.ItemGroupLimitations = groups;
            m_column.IsLimited = groups.Count > 0;

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
