/*
 * Shows the documents related to one document, given by ID and RRM type, as a graph and selects
 * that document in it once the form loads. Double-clicking a node passes that node's document ID
 * and type to the main form's OtworzDokument.
 */
using System;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;

namespace magazyn.Forms.Documents.Relations
{
    /// <summary>
    /// Draws the documents related to one document as a graph; a double click on a node opens that
    /// document.
    /// </summary>
    public partial class frmRelationsVisualization : SelvaRioForm
    {
        private readonly int m_docID;
        private readonly RRM m_docType;

        public frmRelationsVisualization(int docID, RRM docType)
        {
            InitializeComponent();
            m_docID = docID;
            m_docType = docType;
        }

        /// <summary>
        /// In permissions design mode nothing is loaded. Any failure while building the graph is
        /// shown in an error box and the form stays open.
        /// </summary>
        private void frmRelationsVisualization_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            T.Translate(this);
            try
            {
                ucRelations.ShowRelations(m_docID, m_docType);
                ucRelations.SelectDocument(m_docID, m_docType);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void ucRelations_NodeDblClick(object sender, DRNodeEventArgs e)
        {
            // Nodes without a document are ignored, so double-clicking them does nothing.
            if (e.Node != null && e.Node.Document != null)
            {
                Program.g_FormaGlowna.OtworzDokument(e.Node.Document.ID, e.Node.Document.Type);
            }
        }
    }
}
