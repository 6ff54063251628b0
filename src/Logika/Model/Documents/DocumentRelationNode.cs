/*
 * Node in a graph of related documents: a document plus a list of (relation type, node) pairs. The
 * list starts empty and can hold several pairs with the same relation type.
 */
using System.Collections.Generic;

namespace magazyn.Logika.Model.Documents
{
    public class DocumentRelationNode
    {
        private Document m_document;

        public Document Document
        {
            get { return m_document; }
            set { m_document = value; }
        }

        List<KeyValuePair<DocumentRelationTypes, DocumentRelationNode>> m_relations = new List<KeyValuePair<DocumentRelationTypes, DocumentRelationNode>>();
        public List<KeyValuePair<DocumentRelationTypes, DocumentRelationNode>> Relations
        {
            get { return m_relations; }
            set { m_relations = value; }
        }
    }
}
