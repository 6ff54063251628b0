/*
 * Manages reservation documents, adding only a ReservationsDAO-typed view of the inherited Dao to
 * DocumentManager.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;

namespace magazyn.Logika.Managers.Documents
{
    public class ReservationManager : DocumentManager
    {
        public ReservationsDAO ResDAO { get { return (ReservationsDAO)Dao; } }
        public ReservationManager( RRM docType )
            : base( docType )
        {
        }
    }
}
