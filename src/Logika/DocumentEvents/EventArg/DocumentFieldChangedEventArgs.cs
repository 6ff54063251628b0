/*
 * Event arguments for a change to document fields, pairing the document's identity with a
 * DocumentFields value.
 */
using System;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DocumentEvents.EventArg
{
    /// <summary>
    /// Arguments of document field changed notification.
    /// </summary>
    public class DocumentFieldChangedEventArgs : EventArgs
    {
        private DocumentID m_docID;
        public DocumentID DocID
        {
            get { return m_docID; }
            set { m_docID = value; }
        }

        private DocumentFields m_fields;
        internal DocumentFields Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        /// <summary>
        /// Builds the DocumentID from the number and type, and stores the fields object as given.
        /// </summary>
        public DocumentFieldChangedEventArgs(int docID, RRM docType, DocumentFields fields)
        {
            m_docID = new DocumentID(docID, docType);
            m_fields = fields;
        }
    }
}
