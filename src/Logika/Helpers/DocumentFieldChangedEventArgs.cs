/*
 * Event data carrying a DocumentID, set at construction and replaceable through the property, for
 * handlers of a document field change.
 */
using System;
using magazyn.Logika.Model.Documents;


namespace magazyn.Logika.Helpers
{
    public class DocumentFieldChangedEventArgs:EventArgs
    {
        private DocumentID m_documentID;

        public DocumentID DocumentID { get { return m_documentID; } set { m_documentID = value; } }

        public DocumentFieldChangedEventArgs(DocumentID id)
        {
            m_documentID = id;
        }
    }
}
