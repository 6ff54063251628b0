/*
 * Keeps an in-memory cache of document types read from the RodzajRuchuMagazynowego table, keyed by
 * type ID, behind a lazily created single instance. Instance fills the cache on first use when a
 * database connection exists, and lookups reload it on a miss before failing. The write methods
 * send changes to the database through SQL scripts. Only UpdateNumberTemplate also patches the
 * cached entry, so after SaveCore, SaveProperties, Delete or the other updates callers need
 * ReloadDocumentTypes to see the change, which also raises DocumentTypesReloaded.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Modules;
using magazyn.MIRALIO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Logika.Managers
{
    public class DocumentTypeManager
    {
        /// <summary>
        /// Raised at the end of ReloadDocumentTypes, after the new map is in place, so handlers
        /// reading DocumentTypeMap see the fresh data.
        /// </summary>
        public event EventHandler<EventArgs> DocumentTypesReloaded;

        #region singleton

        private static DocumentTypeManager m_instance;

        #endregion

        /// <summary>
        /// ReloadDocumentTypes replaces this map as a whole rather than editing it. A reference
        /// taken from DocumentTypeMap before a reload keeps pointing at the old contents.
        /// </summary>
        private Dictionary<int, DocumentType> m_documentTypeMap = new Dictionary<int, DocumentType>();

        public Dictionary<int, DocumentType> DocumentTypeMap { get { return this.m_documentTypeMap; } }
        public IEnumerable<DocumentType> Types { get { return DocumentTypeMap.Values; } }
        /// <summary>
        /// Returns a new array sorted by Name ignoring case, so callers can't change the cached map
        /// through it; for example "faktura" sorts before "Paragon".
        /// </summary>
        public IEnumerable<DocumentType> SortedTypes
        {
            get
            {
                List<DocumentType> types = new List<DocumentType>(DocumentTypeMap.Values);
                types.Sort((DocumentType type1, DocumentType type2) =>
                   {  return String.Compare(type1.Name, type2.Name, true); });
                return types.ToArray();
            }
        }
        /// <summary>
        /// Starts from every cached type and removes each group whose module is off: invoice and
        /// payment types when invoices are inactive, then order, rental, reservation and warehouse
        /// transfer types. The rest comes back as a name-sorted array. The module checks run on
        /// each access, so the result follows the current module state.
        /// </summary>
        public IEnumerable<DocumentType> AvailableTypes
        {
            get
            {
                List<DocumentType> types = new List<DocumentType>(DocumentTypeMap.Values);
                if(!ModuleManager.IsInvoicesActive())
                {
                    types.RemoveAll(x => DocHlpr.IsInvoiceType(x) || DocHlpr.IsPaymentType(x.Type));
                }

                if (!ModuleManager.IsOrdersActive())
                {
                    types.RemoveAll(x => DocHlpr.IsOrderType(x));
                }

                if (!ModuleManager.IsRentalActive())
                {
                    types.RemoveAll(x => DocHlpr.IsRentalType(x));
                }

                if(!ModuleManager.IsReservationsActive())
                {
                    types.RemoveAll(x => DocHlpr.IsReservationType(x));
                }

                if (!ModuleManager.IsWarehouseActive())
                {
                    types.RemoveAll(x => DocHlpr.IsWarehouseTransferType(x));
                }

                types.Sort((DocumentType type1, DocumentType type2) =>
                { return String.Compare(type1.Name, type2.Name, true); });
                return types.ToArray();
            }
        }

        /// <summary>
        /// Creates the instance on first access and tries to fill the cache whenever it is empty.
        /// Without a database connection it returns the instance with an empty map and tries again
        /// on the next access.
        /// </summary>
        public static DocumentTypeManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DocumentTypeManager();
                }

                if (m_instance.DocumentTypeMap == null
                    || m_instance.DocumentTypeMap.Count == 0)
                {
                    if (UstawieniaSieci.IsConnectedToDB)
                    {
                        m_instance.ReloadDocumentTypes();
                    }
                }

                return m_instance;
            }
        }

        private DocumentTypeManager()
        {
        }

        /// <summary>
        /// Reads every row into a fresh dictionary and swaps it in only after the reader finishes,
        /// so an exception while reading leaves the previous cache in place.
        /// </summary>
        public void ReloadDocumentTypes()
        {
            Dictionary<int, DocumentType> map =
                new Dictionary<int, DocumentType>();
            using (dbReader dr = new dbReader("SELECT * FROM dbo.RodzajRuchuMagazynowego"))
            {
                while (dr.Read())
                {
                    DocumentType type = new DocumentType();
                    type.Id = dr.ColumnInt("IDRodzajuRuchuMagazynowego");
                    // The cached Name is the value returned by T.R, not the raw column, and
                    // SortedTypes and AvailableTypes sort on it.
                    type.Name = T.R(dr.Column("Nazwa"));
                    // Each optional column group is read only when the result set has it, so the
                    // load works with or without those columns. Properties that are not read keep
                    // DocumentType's defaults.
                    if (dr.ContainsColumn("IDSzablonu"))
                    {
                        type.TemplateID = dr.ColumnInt("IDSzablonu");
                    }

                    if (dr.ContainsColumn("NumberTemplate"))
                    {
                        type.NumberTemplate = dr.Column("NumberTemplate");
                        type.ParentDocumentTypeID = dr.ColumnInt("IDParent");
                        type.ShortName = dr.Column("ShortName");
                        int templateType = dr.ColumnInt("TemplateTypeID");
                        // A TemplateTypeID that matches no TemplateType member is logged as a
                        // warning and treated as Dokumenty instead of being cast to an undefined
                        // value. BlockadeType below gets the same handling with None.
                        if(Enum.IsDefined(typeof(TemplateType), templateType))
                        {
                            type.TemplateType = (TemplateType)templateType;
                        }
                        else
                        {
                            Trace.TraceWarning("Brak template type dla wartości "
                                + templateType + " dla typu dokumentu o ID = " + type.Id);
                            type.TemplateType = TemplateType.Dokumenty;
                        }

                        int blockadeType = dr.ColumnInt("BlockadeType");
                        if (Enum.IsDefined(typeof(BlockadeDocumentTypes), blockadeType))
                        {
                            type.BlockadeType = (BlockadeDocumentTypes)blockadeType;
                        }
                        else
                        {
                            Trace.TraceWarning("Brak BlockadeDocumentTypes dla wartości "
                                + blockadeType + " dla typu dokumentu o ID = " + type.Id);
                            type.BlockadeType = BlockadeDocumentTypes.None;
                        }

                        type.BlockadeValue = dr.ColumnInt("BlockadeValue");
                        type.DbName = dr.Column("DbName");
                        type.DefaultVatRateID = dr.ColumnInt("IDVatRate");
                    }

                    if (dr.ContainsColumn("RelatedTypeID"))
                    {
                        type.RelatedTypeID = dr.ColumnInt("RelatedTypeID");
                    }

                    if(dr.ContainsColumn("AccountType"))
                    {
                        type.AccountType = (AccountTypes)dr.ColumnInt("AccountType", 0);
                    }

                    // This uses indexer assignment rather than Add, so a duplicate ID replaces the
                    // earlier row instead of throwing.
                    map[type.Id] = type;
                }
            }

            m_documentTypeMap = map;
            // Fired only after m_documentTypeMap has been swapped. With no subscribers the handler
            // is null and nothing is raised.
            if (this.DocumentTypesReloaded != null)
            {
                this.DocumentTypesReloaded(this, EventArgs.Empty);
            }
        }

        private bool IsBasicTypeID(int typeID)
        {
            return Enum.IsDefined(typeof(RodzajRuchowMagazynowychEnum), typeID);
        }

        public DocumentType GetType(RRM type)
        {
            return GetType((int)type);
        }

        /// <summary>
        /// Checks the cache, reloads the whole table once on a miss, and throws a plain Exception
        /// carrying the ID if the type is still absent. Unlike the int indexer, it reloads without
        /// first checking that the row exists.
        /// </summary>
        public DocumentType GetType(int type)
        {
            if (!m_documentTypeMap.ContainsKey(type))
            {
                ReloadDocumentTypes();
            }

            if (!m_documentTypeMap.ContainsKey(type))
            {
                throw new Exception(T.R("Brak danych dla rodzaju dokumentu") + ": " + type);
            }

            return m_documentTypeMap[type];
        }

        /// <summary>
        /// Writes the database first and touches the cache only after success. An ID missing from
        /// the cache is updated in the database alone.
        /// </summary>
        internal void UpdateNumberTemplate(int id, string numberTemplate)
        {
            if (!db.SqlNonQuery("RodzajuRuchuMagazynowego.UpdateNumberTemplate.sql",
                new SqlParameter("@NumberTemplate", numberTemplate),
                new SqlParameter("@IDRodzajuRuchuMagazynowego", id)))
            {
                throw new Exception(db.LastError);
            }
            if (m_documentTypeMap.ContainsKey(id))
            {
                m_documentTypeMap[id].NumberTemplate = numberTemplate;
            }
        }

        /// <summary>
        /// Saves the core fields and returns the ID from the script; -1 signals failure and becomes
        /// an exception carrying db.LastError. DbName is the name with spaces and tabs stripped,
        /// e.g. "Faktura VAT\tkraj" becomes "FakturaVATkraj".
        /// </summary>
        internal int SaveCore(DocumentType type)
        {
            string dbName = type.Name.Replace(" ", "").Replace("\t", "");

            int id = db.SqlInt("RodzajuRuchuMagazynowego.SaveCore.sql",
                new SqlParameter("@ID", type.Id),
                new SqlParameter("@Name", type.Name),
                new SqlParameter("@VatID", SqlUtils.Nullable(type.DefaultVatRateID)),
                new SqlParameter("@ShortName", type.ShortName),
                new SqlParameter("@DbName", dbName),
                new SqlParameter("@ParentID", type.ParentDocumentTypeID));
            if (id == -1)
            {
                throw new Exception(db.LastError);
            }

            return id;
        }

        /// <summary>
        /// Writes the numbering, blockade, template and account settings for the existing ID and
        /// returns that same ID. This method touches only the database.
        /// </summary>
        internal int SaveProperties(DocumentType type)
        {
            Trace.TraceInformation("Zapisuję blokadę: " + type.BlockadeType + " dni: " + type.BlockadeValue);
            Trace.TraceInformation("Zapisuję ustawienia dokumentu: " + type.Name + ". Numeracja: " + type.NumberTemplate);
            if (!db.SqlNonQuery("RodzajuRuchuMagazynowego.Update.sql",
                new SqlParameter("@NumberTemplate", SqlUtils.Nullable(type.NumberTemplate)),
                new SqlParameter("@IDRodzajuRuchuMagazynowego", type.Id),
                new SqlParameter("@BlockadeType", type.BlockadeType),
                new SqlParameter("@BlockadeValue", type.BlockadeValue),
                new SqlParameter("@IDSzablonu", type.TemplateID),
                db.Par("@AccountType", type.AccountType)))
            {
                throw new Exception(db.LastError);
            }

            return type.Id;
        }

        public DocumentType this[RRM type]
        {
            get
            {
                return this[(int)type];
            }
        }

        /// <summary>
        /// On a cache miss it first counts matching rows and reloads only when the row exists, so
        /// unknown IDs don't trigger a reload. An ID that is still not found ends in
        /// DocumentTypeException.
        /// </summary>
        public DocumentType this[int iType]
        {
            get
            {
                if (DocumentTypeMap.ContainsKey(iType))
                {
                    return DocumentTypeMap[iType];
                }
                else
                {
                    int i = db.SqlIntQ("SELECT COUNT(*) FROM dbo.RodzajRuchuMagazynowego WHERE IDRodzajuRuchuMagazynowego = @ID",
                        new SqlParameter("@ID", iType));
                    if (i > 0)
                    {
                        ReloadDocumentTypes();
                        if (DocumentTypeMap.ContainsKey(iType))
                        {
                            return DocumentTypeMap[iType];
                        }
                    }
                }

                throw new DocumentTypeException(iType);
            }
        }

        /// <summary>
        /// Basic types are refused before any database call. After the type's row is deleted, its
        /// related type (RelatedTypeID other than -1) is deleted too unless that type is basic. The
        /// related type is fetched through the indexer, which may reload the cache. No cache entry
        /// is removed here; only a reload drops them.
        /// </summary>
        internal void Delete(DocumentType type)
        {
            if (type.IsBasicType())
            {
                throw new Exception(T.R("Nie można usuwać podstawowych typów dokumentów."));
            }

            if (!db.SqlNonQuery("RodzajuRuchuMagazynowego.Delete.sql",
                new SqlParameter("@ID", type.Id)))
            {
                throw new Exception(db.LastError);
            }

            if (type.RelatedTypeID != -1)
            {
                var relType = Instance[type.RelatedTypeID];
                if (!relType.IsBasicType())
                {
                    if (!db.SqlNonQuery("RodzajuRuchuMagazynowego.Delete.sql",
                        new SqlParameter("@ID", relType.Id)))
                    {
                        throw new Exception(db.LastError);
                    }
                }
            }
        }

        /// <summary>
        /// Collects every cached type sharing docType's BaseTypeID, including docType itself if it
        /// is in the cache.
        /// </summary>
        public List<RRM> GetAllTypesFor(RRM docType)
        {
            var types = new List<RRM>();
            foreach (var type in Types)
            {
                if (docType.BaseTypeID == type.Type.BaseTypeID)
                {
                    types.Add(type.Type);
                }
            }

            return types;
        }

        /// <summary>
        /// Collects the non-basic cached types whose BaseTypeID equals docType's own TypeID.
        /// </summary>
        public List<RRM> GetChildTypesFor(RRM docType)
        {
            var types = new List<RRM>();
            foreach (var type in Types)
            {
                if (docType.TypeID == type.Type.BaseTypeID
                    && !type.IsBasicType())
                {
                    types.Add(type.Type);
                }
            }

            return types;
        }

        /// <summary>
        /// Links two types both ways. The second statement swaps the parameter values, so row
        /// typeID2 gets RelatedTypeID typeID1 and row typeID1 gets typeID2. Both statements are
        /// queued in one DbCachedWriter and run together by ExecuteStatements.
        /// </summary>
        internal void UpdateRelatedTypes(int typeID1, int typeID2)
        {
            string sql = "UPDATE RodzajRuchuMagazynowego SET RelatedTypeID = @ID1 WHERE IDRodzajuRuchuMagazynowego = @ID2";
            DbCachedWriter statements = new DbCachedWriter();
            statements.AddStatement(sql,
                new SqlParameter("@ID1", typeID1), new SqlParameter("@ID2", typeID2));
            statements.AddStatement(sql,
                new SqlParameter("@ID2", typeID1), new SqlParameter("@ID1", typeID2));
            statements.ExecuteStatements();
        }

        /// <summary>
        /// Only name, short name and default VAT rate are written. A failed write goes through
        /// ExceptionHelper.ThrowLMExceptionSoft instead of a plain Exception.
        /// </summary>
        internal void UpdateBasicType(DocumentType type)
        {
            if(!db.SqlNonQuery("RodzajuRuchuMagazynowego.UpdateBasicType.sql",
                new SqlParameter("@Name", type.Name),
                new SqlParameter("@ShortName", type.ShortName),
                new SqlParameter("@VatID", SqlUtils.Nullable(type.DefaultVatRateID)),
                new SqlParameter("@ID", type.Id)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Checks the cache only, with no reload, so a type added since the last
        /// ReloadDocumentTypes reports false.
        /// </summary>
        internal bool ExistsType(int typeID)
        {
            return m_documentTypeMap.ContainsKey(typeID);
        }
    }
}
