/*
 * Event arguments for a change to a single document line, adding the line's state before and after
 * the change to the general document event data.
 */
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DocumentEvents.EventArg
{
    /// <summary>
    /// Arguments of document item changed event.
    /// </summary>
    public class DocumentLineChangedEventArgs : DocumentChangedEventArgs
    {
        private DocumentElement m_oldElement;
        /// <summary>
        /// Element before the change.
        /// </summary>
        public DocumentElement OldElement
        {
            get { return m_oldElement; }
            set { m_oldElement = value; }
        }

        private DocumentElement m_newElement;
        /// <summary>
        /// Element after the change.
        /// </summary>
        public DocumentElement NewElement
        {
            get { return m_newElement; }
            set { m_newElement = value; }
        }

        /// <summary>
        /// Goes through the base DocumentID constructor, so OldDocument and NewDocument stay null
        /// and Elements stays an empty list. Triggers test for this type to choose their
        /// single-line path.
        /// </summary>
        public DocumentLineChangedEventArgs(int docID, RRM docType, DocumentElement oldElement,
            DocumentElement newElement) :
            base(new DocumentID(docID, docType))
        {
            m_oldElement = oldElement;
            m_newElement = newElement;
        }
    }
}
