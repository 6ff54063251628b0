/*
 * Moves documents dated before a cut-off into the Archived_ tables through the dbo.DoArchiveData
 * stored procedure, then reports how many rows were moved. EnsureDedicatedColumnsExistInArchives
 * adds to each Archived_ table any dedicated column that its live table defines and the archive
 * lacks. DoArchivizeDocuments switches the database to single-user mode, runs the procedure with a
 * bit mask of document groups, and then tries to restore multi-user mode. GetArchivizedDocCnt
 * counts the rows tagged with the archive ID that the procedure returns. One shared instance is
 * reached through Instance.
 */
using magazyn;
using magazyn.Logika;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Logika.Managers
{
    class ArchivizationManager
    {
        #region singleton

        /// <summary>
        /// Created on the first read of Instance and reused after that; the private constructor
        /// leaves Instance as the only way to get an object.
        /// </summary>
        private static ArchivizationManager m_instance;

        public static ArchivizationManager Instance
        {
            get 
            {
                if (m_instance == null)
                    m_instance = new ArchivizationManager();
                return m_instance;
            }
        }

        private ArchivizationManager()
        {
        }

        #endregion

        /// <summary>
        /// Checks nine tables in turn; an LMException thrown for one table stops the check for the
        /// tables after it.
        /// </summary>
        internal void EnsureDedicatedColumnsExistInArchives()
        {
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.AssemblyLines);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.RentalDocumentLines);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.RentalDocuments);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.ElementRuchuMagazynowego);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.RuchMagazynowy);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.OrderLines);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.Orders);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.InvoiceLines);
            EnsureDedicatedColumnsExistInArchives(DedicatedColumnTables.Invoices);
        }

        private void EnsureDedicatedColumnsExistInArchives(string table)
        {
            // Only columns missing from the archive are added, so a second run against a matching
            // archive adds nothing.
            List<DedicatedColumn> dedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns(table);
            foreach (DedicatedColumn dedCol in dedCols)
            {
                if (!SqlUtils.ExistsSqlColumn("Archived_" + table, dedCol.Column))
                {
                    // NVARCHAR(255) stays for any type not matched below, such as Combo, ComboDef,
                    // ItemLink, AccountLink, Attachment and DocLink. For String, MaxLength 50
                    // gives NVARCHAR(50), while -1 or 0 gives NVARCHAR(MAX); Expression passes a
                    // null type.
                    string typeName = "NVARCHAR(255)";
                    if (dedCol.Type == DedicatedColumnTypes.Expression)
                        typeName = null;
                    else if (dedCol.Type == DedicatedColumnTypes.Date)
                        typeName = "DATETIME";
                    else if (dedCol.Type == DedicatedColumnTypes.Bool)
                        typeName = "BIT";
                    else if (dedCol.Type == DedicatedColumnTypes.String)
                        typeName = "NVARCHAR(" + (dedCol.MaxLength <= 0 ? "MAX" : dedCol.MaxLength.ToString()) + ")";
                    else if (dedCol.Type == DedicatedColumnTypes.Link)
                        typeName = "NVARCHAR(500)";
                    else if (dedCol.Type == DedicatedColumnTypes.Decimal)
                        typeName = "DECIMAL(18,7)";
                    try
                    {
                        SqlUtils.AlterTableAddColumn("Archived_" + table, dedCol.Column, typeName);
                    }
                    catch (Exception exp)
                    {
                        // The database error stays as the inner exception; the message names the
                        // user-visible column name, the live table name and the error text.
                        throw new LMException(Str.Fmt(T.R("Nie udało się utworzyć kolumny dedykowanej @1 w archiwum @2: @3"), dedCol.Name, table, exp.Message), exp);
                    }
                }
            }
        }

        internal int DoArchivizeDocuments(DateTime cutOffDate, bool wrh, bool ord, bool inv)
        {
            int result = -1;
            SqlParameter p =new SqlParameter("@ArchiveID",result);
            p.Direction = System.Data.ParameterDirection.Output;

            // Stays empty unless warehouse documents are archived; otherwise it holds the
            // ShortName of the RRM.BilansOtwarcia document type.
            string boNumberWarehouse = "";
            if(wrh)
                boNumberWarehouse = DocumentTypeManager.Instance[RRM.BilansOtwarcia].ShortName;

            // Bit mask for @Type: warehouse 1, orders 2, invoices 4. For example, wrh and inv give
            // 1 | 4 = 5, and all three give 7.
            int type = 0;
            if (wrh)
                type |= 1;
            if (ord)
                type |= 2;
            if (inv)
                type |= 4;
            

            try
            {
                // Single-user mode is set before the procedure runs; the finally block tries to
                // restore multi-user mode whether the call returns or throws.
                db.SetSingleUser();
                db.ThrowIf(db.SqlNonQueryQ("EXEC dbo.DoArchiveData @Type, @CutOffDate, @BoNumber, @UserID, @ArchiveID OUTPUT",0,
                   p,db.Par("@UserID", Ustawienia.IdUzytkownika),db.Par("@CutOffDate",cutOffDate),db.Par("@BoNumber", boNumberWarehouse)
                   ,db.Par("@Type",type)));
                return (int)p.Value;
            }
            finally
            {
                // A failed restore does not throw. It only shows a warning with db.LastError, so
                // the return value or the original exception still goes to the caller.
                if (!db.SetMultiUserSafe())
                    MsgBox.ShowWarning("Uwaga: nie udało się włączyć ponownie obsługi wielu użytkowników w bazie danych. Proszę się skontaktować z administratorem bazy danych i aktywować poleceniem SET Multi_User. Komunikat z bazy danych: @1", db.LastError);
            }
        }

        /// <summary>
        /// Each query counts rows whose IDArchiveData equals archiveID: warehouse movements go into
        /// docs, invoices into fv and orders into ord.
        /// </summary>
        internal void GetArchivizedDocCnt(int archiveID, out int docs, out int fv, out int ord)
        {
            docs = db.SqlIntQ("select COUNT(*) from Archived_RuchMagazynowy where IDArchiveData = @ID", db.Par("@ID", archiveID));
            fv = db.SqlIntQ("select COUNT(*) from [dbo].[Archived_Invoices] where IDArchiveData = @ID", db.Par("@ID", archiveID));
            ord = db.SqlIntQ("select COUNT(*) from [dbo].[Archived_Orders] where IDArchiveData = @ID", db.Par("@ID", archiveID));
        }
    }
}
