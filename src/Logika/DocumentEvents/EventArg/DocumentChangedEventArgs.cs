/*
 * Carries the data passed with document events: the document's identity, optional copies of the
 * document before and after the change, and the lines concerned. Each constructor that takes a
 * number and a type builds a DocumentID, chains to the DocumentID constructor, then stores any
 * extra data it was given.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Logika.DocumentEvents.EventArg
{
    /// <summary>
    /// Arguments of document-related events, which inherit from System.EventArgs and consolidate all basic document info.
    /// </summary>
    public class DocumentChangedEventArgs : EventArgs
    {
        private bool m_notifyDocumentLinesSaved = false;
        /// <summary>
        /// Flaga informuje, ze powiadomienie jest wysylane po zapisaniu pozycji dokumentu.
        /// </summary>
        public bool NotifyDocumentLinesSaved
        {
            get { return m_notifyDocumentLinesSaved; }
            set { m_notifyDocumentLinesSaved = value; }
        }

        private DocumentID m_documentID;
        public DocumentID DocumentID
        {
            get { return m_documentID; }
            set { m_documentID = value; }
        }

        private Document m_oldDocument;
        public Document OldDocument
        {
            get { return m_oldDocument; }
            set { m_oldDocument = value; }
        }

        private Document m_newDocument;
        public Document NewDocument
        {
            get { return m_newDocument; }
            set { m_newDocument = value; }
        }

        /// <summary>
        /// Starts as an empty list, so readers can loop over it without a null check unless a
        /// constructor or setter replaces it. Notification triggers may overwrite it with a
        /// filtered subset of lines.
        /// </summary>
        private List<DocumentElement> m_elements = new List<DocumentElement>();
        /// <summary>
        /// List of elements(positions/lines)
        /// </summary>
        public List<DocumentElement> Elements
        {
            get { return m_elements; }
            set { m_elements = value; }
        }

        public DocumentChangedEventArgs(int docID, RRM docType)
            : this(new DocumentID(docID, docType))
        { }

        public DocumentChangedEventArgs(int docID, RRM docType, Document oldDoc, Document newDoc)
            : this(new DocumentID(docID, docType))
        {
            m_oldDocument = oldDoc;
            m_newDocument = newDoc;
        }

        /// <summary>
        /// The given list replaces the default empty list as is, so a null argument leaves Elements
        /// null.
        /// </summary>
        public DocumentChangedEventArgs(int docID, RRM docType, List<DocumentElement> elements)
            : this(new DocumentID(docID, docType))
        {
            m_elements = elements;
        }

        public DocumentChangedEventArgs(DocumentID id)
        {
            m_documentID = id;
        }
    }
}
