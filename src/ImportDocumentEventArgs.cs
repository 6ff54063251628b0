/*
 * Carries the outcome of a document import to event handlers: whether document fields should be
 * reloaded and which element IDs were imported.
 */
using System;
using System.Collections.Generic;

namespace magazyn
{
    namespace Logika.DataImport
    {
        public class ImportDocumentEventArgs : EventArgs
        {
            public ImportDocumentEventArgs()
            {
            }

            public ImportDocumentEventArgs(bool reloadDocumentFields)
            {
                m_reloadDocumentFields = reloadDocumentFields;
            }

            /// <summary>
            /// The given list is stored by reference, so later changes to it show through
            /// ImportedElementsIDs.
            /// </summary>
            public ImportDocumentEventArgs(bool reloadDocumentFields, List<int> importedElements) : this(reloadDocumentFields)
            {
                m_importedElementsIDs = importedElements;
            }

            private bool m_reloadDocumentFields;
            public bool ReloadDocumentFields
            {
                get { return m_reloadDocumentFields; }
                set { m_reloadDocumentFields = value; }
            }

            public List<int> ImportedElementsIDs
            {
                get { return m_importedElementsIDs; }
                set { m_importedElementsIDs = value; }
            }

            /// <summary>
            /// Starts as an empty list, so handlers get a list even from the first two
            /// constructors.
            /// </summary>
            private List<int> m_importedElementsIDs = new List<int>();

        }
    }
}
