/*
 * Keeps the status of rental documents in step with their return documents, reading and writing
 * through one RentalDocDAO held by a lazily created singleton. Events about a return document
 * (change, deletion, printing) lead to a recalculation of the related rental documents. A new
 * status is applied only when a status is configured for the action and it differs from the
 * current one; after the update a status-changed event is raised.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Model.Documents;
using System.Collections.Generic;

namespace magazyn.Logika.StatusManagers
{
    public class RentalStatusManager
    {
        private static RentalStatusManager m_instance = null;

        public static RentalStatusManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new RentalStatusManager();
                return m_instance;
            }
        }

        private RentalDocDAO m_dao = new RentalDocDAO();

        private RentalStatusManager()
        {
        }

        public void RentalReturnDocumentChanged(int docID, RRM type)
        {
            // Only return documents are handled; other types are ignored.
            if (type != RRM.ZwrotWypozyczenia) return;
            List<DocumentID> related = m_dao.GetRelatedRentalDocuments(docID, type);
            foreach (DocumentID id in related)
                RentalDocumentChanged(id.ID, id.Type);
        }
        public void RentalDocumentChanged(int docID, RRM type)
        {
            // A return document passed here is redirected so that its related rentals are
            // processed instead.
            if (type == RRM.ZwrotWypozyczenia)
            { RentalReturnDocumentChanged(docID, type); return; }
            if (type == RRM.Wypozyczenie)
            {
                if (m_dao.IsFullyReturned(docID))
                {
                    int closedStatusID = m_dao.GetStatusForAction(RentalStatusSetUpActions.FireIfRentalClosed);
                    int existingStatusID = m_dao.GetStatus(docID);
                    // A fully returned rental that already has the configured closed status is
                    // left alone, so it is not set back to fully returned.
                    if (closedStatusID != existingStatusID)
                        SetDocumentStatusForAction(new DocumentID(docID, type), RentalStatusSetUpActions.FireIfFullyReturned);
                }
                else if (m_dao.ExistReturnDocuments(docID))
                    SetDocumentStatusForAction(new DocumentID(docID, type), RentalStatusSetUpActions.FireIfPartialyReturned);
            }
        }
        public void RentalReturnDocumentDeleted(List<DocumentID> relatedRentalDocuments)
        {
            // Each rental falls back to partially returned if other return documents remain,
            // otherwise to rented.
            foreach (DocumentID id in relatedRentalDocuments)
            {
                if (m_dao.ExistReturnDocuments(id.ID))
                    SetDocumentStatusForAction(id, RentalStatusSetUpActions.FireIfPartialyReturned);
                else SetDocumentStatusForAction(id, RentalStatusSetUpActions.FireIfRented);
            }
        }

        public void RentalReturnDocumentPrinted(int docID, RRM type)
        {
            if (type != RRM.ZwrotWypozyczenia) return;
            List<DocumentID> related = m_dao.GetRelatedRentalDocuments(docID, type);
            foreach (DocumentID id in related)
            {
                // Printing a return closes only fully returned rentals; partially returned ones
                // keep their status.
                if (m_dao.IsFullyReturned(id.ID))
                    SetDocumentStatusForAction(id, RentalStatusSetUpActions.FireIfRentalClosed);
            }
        }
        private void SetDocumentStatusForAction(DocumentID id, RentalStatusSetUpActions action)
        {
            int statusID = m_dao.GetStatusForAction(action);
            // -1 means no status is configured for the action, so nothing is updated and no event
            // is fired.
            if (statusID == -1) return;
            int existingStatusID = m_dao.GetStatus(id.ID);
            // Skipping an unchanged status avoids a redundant update and a spurious status-changed
            // event.
            if (existingStatusID == statusID) return;
            m_dao.UpdateDocumentStatus(id.ID, statusID);
            DocumentEventManager.Instance.FireRentalDocumentStatusChanged(this, id);
        }
    }
}
