/*
 * Edits one assembly-line element by specialising the generic assembly element form, passing true
 * to its constructor and pointing its tag and dedicated-fields table at AssemblyLines. On save the
 * manager returns element IDs, and the form's bound fields are written once for each returned ID.
 */
using System.Windows.Forms;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.Binding;
using magazyn.Commons;


namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public class frmAssemblyLineElementEdit : frmAssemblyElementEdit
    {
        public frmAssemblyLineElementEdit(Assembly assembly, int elementID) : base(assembly, elementID, true)
        {
            this.Tag = "AssemblyLines";
            uxDedicatedFields.Table = "AssemblyLines";
        }

        protected override void FillDedicatedFields()
        {
            // With an ID of -1 nothing is read, so no bound values are loaded for the element.
            if (m_element.ID != -1)
                MyBinding.Read(this, "[IDAssemblyLine] = " + m_element.ID.ToString());
        }

        protected override SerialNumbersInfo GetSerialNumbers(int itemID, decimal amount)
        {
            return null; //nie wykorzystujemy w frmAssemblyArticleElementEdit.SaveElement
        }

        protected override void SaveElement(SerialNumbersInfo snInfo)
        {
            ElementsIDs = m_manager.SaveAssemblyLineProduct(m_element);
            foreach (int elementID in ElementsIDs)
                MyBinding.Save(this, "IDAssemblyLine", elementID);
        }
        protected override void FillElement()
        {
            m_dao.FillAssemblyLineElement(m_element);
        }
    }
}
