/*
 * Base form for editing one element of a document, holding the document and element identifiers in
 * virtual properties that derived forms may override, with no logic of its own.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Documents.DocumentElementEdit
{
    public class frmDocumentElementEdit : SelvaRioForm
    {
        protected Int32 m_documentID = -1;
        protected Int32 m_elementID;
        public virtual Int32 ElementID
        {
            get { return m_elementID; }
            set { m_elementID = value; }
        }
        public virtual Int32 DocumentID
        {
            get { return m_documentID; }
            set { m_documentID = value; }
        }
    }
}
