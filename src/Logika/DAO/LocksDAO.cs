/*
 * Manages edit locks on documents, each identified by a lock type, a document ID, the current user
 * and the machine name. GetLockType first folds the many document types into a few lock types.
 * AcquireLockSafe reports who holds a lock, and AcquireLock turns that report into a
 * LockException. Release, refresh and acquire send the same four identifying values, while
 * IsLocked and GetLockingUserName look up by lock type and document ID only.
 */
using magazyn;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace magazyn.Logika.DAO
{
    public class LocksDAO
    {
        private const int ClearLockDelay = 10;

        private static LocksDAO m_instance;
        public static LocksDAO Instance
        {
            get
            {
                if(m_instance == null)
                    m_instance = new LocksDAO();

                return m_instance;
            }
        }

        private LocksDAO()
        { }

        public void ClearLocks()
        {
            // A failure is only traced as a warning, so callers continue even if old locks remain.
            if(!db.SqlNonQuery("Locks.Clear.sql", new SqlParameter("@Delay", ClearLockDelay)))
                Trace.TraceWarning("Error while clearing locks: " + db.LastError);
        }

        public void AcquireLock(RRM docType, int docID)
        {
            int userID;
            string machineName;
            if(!AcquireLockSafe(docType, docID, out userID, out machineName))
                throw new LockException(userID, machineName);
        }

        public bool AcquireLockSafe(RRM docType, int docID, out int userID, out string machineName)
        {
            userID = -1;
            machineName = "";

            var res = db.SqlInt("Locks.AcquireLock.sql",
                new SqlParameter("@LockType", (int)GetLockType(docType)),
                new SqlParameter("@ID", docID),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@ComputerName", System.Environment.MachineName));


            // A negative result is read as the negated ID of the lock already held. For example,
            // -42 looks up lock 42's user and computer for the caller. Zero or a positive result
            // means success.
            if(res < 0)
            {
                userID = GetLockUserID(-res);
                machineName = GetLockComputerName(-res);

                return false;
            }

            return true;
        }

        public void ReleaseLock(RRM docType, int docID)
        {
            // Throws with db.LastError, whereas ReleaseLockSafe only returns false.
            if(!ReleaseLockSafe(docType, docID))
                throw new Exception("Error releasing lock: " + db.LastError);
        }

        public bool ReleaseLockSafe(RRM docType, int docID)
        {
            return db.SqlNonQuery("Locks.ReleaseLock.sql",
                    new SqlParameter("@LockType", (int)GetLockType(docType)),
                    new SqlParameter("@ID", docID),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@ComputerName", System.Environment.MachineName)
                    );
        }

        public void RefreshLock(RRM docType, int docID)
        {
            // Refresh failures are traced as warnings and not thrown.
            if(!db.SqlNonQuery("Locks.Refresh.sql",
                new SqlParameter("@LockType", (int)GetLockType(docType)),
                new SqlParameter("@ID", docID),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@ComputerName", System.Environment.MachineName)
                ))
                Trace.TraceWarning("Error while refreshing lock: " + db.LastError);
        }

        /// <summary>
        /// The checks run in order and the first match wins. Reservation and payment types both map
        /// to PaymentDocuments, and any type matching none of the checks becomes
        /// WarehouseTransferDocument.
        /// </summary>
        private LockTypes GetLockType(RRM docType)
        {
            if(DocHlpr.IsInvoiceType(docType))
                return LockTypes.Invoice;

            if(DocHlpr.IsOrderType(docType))
                return LockTypes.Order;

            if(DocHlpr.IsCustom(docType))
                return LockTypes.CustomDocuments;

            if(DocHlpr.IsReservationType(docType))
                return LockTypes.PaymentDocuments;

            if(DocHlpr.IsPaymentType(docType))
                return LockTypes.PaymentDocuments;

            return LockTypes.WarehouseTransferDocument;
        }

        public int GetLockUserID(int lockID)
        {
            return db.SqlIntQ("SELECT IDUser FROM Locks WHERE IDLock = @ID",
                new SqlParameter("@ID", lockID));
        }

        public string GetLockComputerName(int lockID)
        {
            return db.SqlStringQ("SELECT ComputerName FROM Locks WHERE IDLock = @ID",
                new SqlParameter("@ID", lockID));
        }

        public bool IsLocked(int docID, RRM type)
        {
            return IsLocked(docID, GetLockType(type));
        }

        public bool IsLocked(int docID, LockTypes type)
        {
            var res = db.SqlInt("Locks.IsLocked.sql",
                new SqlParameter("@LockType", (int)type),
                new SqlParameter("@ID", docID));

            // -1 is treated as failure and throws. Only 1 means locked.
            if(res == -1)
                throw new Exception(db.LastError);

            return res == 1;
        }

        public string GetLockingUserName(int docID, LockTypes type)
        {
            var userID = db.SqlInt("Locks.LockingUserName.sql",
                new SqlParameter("@LockType", (int)type),
                new SqlParameter("@ID", docID));

                // -1 means no locking user was found and gives an empty string instead of a user
                // name.
                if(userID != -1)
                    return UserDAO.Instance.GetUserName(userID);

                return "";
        }
    }

    /// <summary>
    /// Raised by AcquireLock. It keeps the holder's user name, looked up once in the constructor,
    /// rather than the user ID, and uses the base Exception's default message.
    /// </summary>
    public class LockException : System.Exception
    {
        private string m_user;
        private string m_computerName;
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        public string ComputerName
        {
            get { return m_computerName; }
            set { m_computerName = value; }
        }

        public LockException(int userID, string computerName)
        {
            m_user = UserDAO.Instance.GetUserName(userID);
            m_computerName = computerName;
        }
    }
}
