/*
 * Dialog that collects a name, a type and, for text columns, a maximum length for a new dedicated
 * column, plus an expression from a second dialog when the computed type is chosen. The caller
 * builds it with a table name, may hide some type options through the Show properties, shows it,
 * and after an OK result reads DCName, DCType, MaxLength and Expression. btnOK_Click checks the
 * name and fills the length and expression before closing with OK. The radio and checkbox handlers
 * enable the length controls only when they apply.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Forms.DedicatedColumns
{
    /// <summary>
    /// Okno dialogowe jeżeli dodajemy nową kolumnę dedykowaną
    /// </summary>
    public partial class frmNewDedicatedColumn : Form
    {
        public string Expression
        {
            get
            {
                return m_expression;
            }
        }

        /// <summary>
        /// Stays null unless the computed type was chosen and the expression dialog returned OK.
        /// </summary>
        private string m_expression = null;
        private string m_table = null;


        public string DCName
        {
            get 
            {
                return txtName.Text;
            }
        }

        /// <summary>
        /// Ograniczenie długości tekstu
        /// </summary>
        public int MaxLength
        {
            get
            {
                return m_maxLength;
            }
            set
            {
                m_maxLength = value;
            }
        }
        /// <summary>
        /// -1 means no length limit. btnOK_Click writes this field only for the text type, so for
        /// any other type it keeps -1 or whatever the caller set through MaxLength.
        /// </summary>
        private int m_maxLength = -1;

        /// <summary>
        /// Zwraca wybrany typ kolumny dedykowanej
        /// </summary>
        public string DCType
        {
            // Checks the buttons in a fixed order and returns the first one that is checked. The
            // exception is reached only when no button is checked, which the default selection in
            // the constructor normally prevents.
            get
            {
                if (rbBool.Checked)
                    return "Bool";

                if (rbDate.Checked)
                    return "Date";

                if (rbDecimal.Checked)
                    return "Decimal";

                if (rbString.Checked)
                    return "String";

                if (rbCombo.Checked)
                    return "Combo";

                if (rbLink.Checked)
                    return "Link";

                if (rbItemLink.Checked)
                    return "ItemLink";

                if (rbAccountLink.Checked)
                    return "AccountLink";

                if (rbComboDef.Checked)
                    return "ComboDef";

                if (rbExpression.Checked)
                    return "Expression";
                
                if (rbAttachment.Checked)
                    return "Attachment";

                if (rbDocLink.Checked)
                    return "DocLink";

                throw new Exception("No type selected");
            }
        }

        /// <summary>
        /// Each Show property hides or shows one type option. A hidden button cannot be picked by
        /// the user, so its type is never returned.
        /// </summary>
        public bool ShowItemLink
        {
            get { return rbItemLink.Visible; }
            set { rbItemLink.Visible = value; }
        }

        public bool ShowAccountLink
        {
            get { return rbAccountLink.Visible; }
            set { rbAccountLink.Visible = value; }
        }

        public bool ShowExpression
        {
            get { return rbExpression.Visible; }
            set { rbExpression.Visible = value; }
        }

        public bool ShowAttachment
        {
            get { return rbAttachment.Visible; }
            set { rbAttachment.Visible = value; }
        }

        public bool ShowDocLink
        {
            get { return rbDocLink.Visible; }
            set { rbDocLink.Visible = value; }
        }

        /// <summary>
        /// Inicjalizuje nową instancję okna dialogowego
        /// </summary>
        public frmNewDedicatedColumn(string table)
        {
            m_table = table;
            // The controls exist only after InitializeComponent, so translation and the default
            // selection must come after it. Checking rbString gives DCType a value from the start.
            InitializeComponent();
            T.Translate(this);
            rbString.Checked = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtName.Text.Trim()))
            {
                MsgBox.ShowWarning("Proszę wprowadzić nazwę kolumny dedykowanej.");
                return;
            }

            if (!magazyn.Commons.Utils.SqlUtils.VerifyChars(txtName.Text))
            {
                MsgBox.ShowWarning("Nazwa zawiera niedozwolone znaki.");
                return;
            }

            if (rbExpression.Checked)
            {
                // The table name from the constructor is passed on, so the expression is built
                // against that table. Cancelling the expression dialog returns here and leaves
                // this dialog open.
                frmComputedColumn frm = new frmComputedColumn(m_table, "");

                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                m_expression = frm.Expression;
            }

            if (rbString.Checked)
            {
                // For example, with 255 in the box and max unchecked, MaxLength becomes 255. With
                // max checked it becomes -1.
                m_maxLength = chkMax.Checked ? -1 : (int)numLength.Value;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The length label and box stay usable only while the text type is selected.
            lblLength.Enabled = numLength.Enabled = rbString.Checked;
        }

        private void frmNewDedicatedColumn_Load(object sender, EventArgs e)
        {
            // Runs the handler once on load so the length controls match the button that is
            // checked at start.
            radioButton_CheckedChanged(this, EventArgs.Empty);
        }

        private void chkMax_CheckedChanged(object sender, EventArgs e)
        {
            numLength.Enabled = !chkMax.Checked;
        }
    }
}
