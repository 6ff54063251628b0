/*
 * Adds an article, then shows a delivery document edit form modally. The form's Load handler
 * clicks btnCancel through FormTester, so the dialog closes without user input and Test returns.
 * The form is kept in a field so the handler can reach it.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.Model.Documents;
using magazyn.Forms.Documents.WarehouseTransfer;

namespace magazyn.Tests
{
    public class testMem : Tests.Base.GUITestCase
    {
        Form frm;

        public override void Test()
        {
            this.AddArticle("sfsdfg", 1, 1, false, null);
            frm = new frmDocumentEdit(RRM.Dostawa);
            frm.Load += new EventHandler(frm_Load);
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs inside ShowDialog once the form has loaded, so the cancel button already exists
        /// when FormTester looks it up by name.
        /// </summary>
        void frm_Load(object sender, EventArgs e)
        {
            Base.FormTester tester = new Base.FormTester(frm);
            tester.ButtonClick("btnCancel", true);
        }
    }
}
