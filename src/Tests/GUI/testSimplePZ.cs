using System.Windows.Forms;
using magazyn.Tests.Base;
using magazyn.Forms.Documents.WarehouseTransfer;

namespace magazyn.Tests.GUI
{
    public class testSimplePZ : GUITestCase
    {
        private FormTester m_docTester;
        private string m_bc;
        public override void Test()
        {
            // Serial numbers are switched off so the element form can be confirmed with just the
            // barcode.
            Ustawienia.NumerySeryjne = false;
            AddArticle("towar", 0, 0, false);

            // The barcode is copied before the form opens, since the callback reads it later from
            // this field.
            m_bc = Barcode;

            frmDocumentEdit frm = new frmDocumentEdit(RRM.Dostawa);
            m_docTester = new FormTester(frm, true);

            // Registered at once so the document is tracked even if the form steps below fail.
            m_documents.Add(frm.DocumentID);

            m_docTester.ButtonClick("Dodaj", false, new FormTester.FormOpenedCallback(frmEdycjaElementuPZ_Opened), typeof(frmEdycjaElementuPZ));

            // The document is saved once the element form's modal loop has ended: closed from inside
            // it, the document form was still disabled by the element form and stayed open (under
            // Mono), keeping its lock, so TearDown could not delete it.
            m_docTester.ButtonClick("btnSave", true);
        }

        public void frmEdycjaElementuPZ_Opened(Form frm)
        {
            FormTester tester = new FormTester(frm);

            tester.TextBoxType("txtKodKreskowy", m_bc, true);

            tester.ButtonClick("btnOK", true);
        }
    }
}
