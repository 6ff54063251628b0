/*
 * Reads and writes role-based permissions in the database: role names, per-menu allow flags,
 * settings, document types, dedicated form permissions and the menu entries generated for derived
 * document types. Most checks share one path: take the role of Ustawienia.CurrentUser, resolve a
 * menu ID from a name, class or variable, then read the stored flag with
 * IsOperationAllowed(menuID, roleID). A missing current user or a RoleID below zero is refused. A
 * menu entry that cannot be found counts as allowed in every check except IsVariableVisible.
 * Queries go through the inherited db helper, either by SQL resource name or as inline text, and
 * failed writes report db.LastError.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Permissions;
using magazyn.Logika.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace magazyn.Logika.DAO
{
    public class PermissionsDAO:BaseDAO
    {
        /// <summary>
        /// Lazily created singleton behind Instance; the private constructor leaves Instance as the
        /// only way to get an object.
        /// </summary>
        private static PermissionsDAO m_instance;
        public static PermissionsDAO Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PermissionsDAO();
                }
                return m_instance;
            }
        }

        private PermissionsDAO()
        { }

        public string GetRoleName(int roleID)
        {
            return db.SqlString("Rola.Name.sql", new System.Data.SqlClient.SqlParameter("@RoleID", roleID));
        }

        /// <summary>
        /// Returns true when no other role (IDRoli different from roleID) already uses the name, so
        /// a role may keep its own name while being renamed.
        /// </summary>
        public bool IsRoleNameUnique(string name, int roleID)
        {
            if (db.SqlIntQ("SELECT Count(*) FROM Rola WHERE NazwaRoli = @Name AND IDRoli <> @RoleID", new SqlParameter("@Name", name), new SqlParameter("@RoleID", roleID)) > 0)
                return false;
            return true;
        }

        public void UpdateRoleName(string name, int roleID)
        {
            db.SqlNonQueryQ("UPDATE Rola SET NazwaRoli = @Name WHERE IDRoli = @RoleID", new SqlParameter("@Name", name), new SqlParameter("@RoleID", roleID));
        }

        public void UpdatePermission(int roleID, magazyn.Logika.Model.MenuDataObject menuDataObject, bool allow)
        {
            db.SqlNonQueryQ("EXEC dbo.UaktualnijUprawnienieRoli @IDMenu, @IDRoli, @Wartosc", new SqlParameter("@IDMenu", menuDataObject.ID), new SqlParameter("@IDRoli", roleID), new SqlParameter("@Wartosc", allow));
        }

        /// <summary>
        /// The role ID comes back through an InputOutput parameter seeded with -1. The script is
        /// expected to overwrite it with the new ID.
        /// </summary>
        public int CreateRole(string roleName)
        {
            int val = -1;
            var roleNameParam = new System.Data.SqlClient.SqlParameter("@RoleID", val);
            roleNameParam.Direction = ParameterDirection.InputOutput;
            db.SqlNonQuery("Rola.CreateRole.sql",
                new System.Data.SqlClient.SqlParameter("@RoleName", roleName),
                roleNameParam);
            // A value that is not an int (for example DBNull) or that is still negative means
            // creation failed, and the last database error is thrown.
            if (roleNameParam.Value is int && ((int)roleNameParam.Value) >= 0)
                return (int)roleNameParam.Value;
            else
                throw new Exception(db.LastError);
        }

        public void DeleteRole(int roleID)
        {
            if(!db.SqlNonQuery("Rola.Delete.sql", new System.Data.SqlClient.SqlParameter("@IDRoli", roleID)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// Settings are menu rows with the fixed class name "Settings", found by variable name.
        /// With no role the answer is false; with an unknown setting it is true, after a trace
        /// warning.
        /// </summary>
        public bool IsSettingAllowed(string settingName)
        {
            int roleID = -1;
            if (Ustawienia.CurrentUser != null)
                roleID = Ustawienia.CurrentUser.RoleID;
            if (roleID < 0)
            { 
                Trace.TraceWarning("Brak roli dla aktualnego użytkownika: " + Ustawienia.CurrentUser?.ToString()); 
                return false; 
            }
            int menuID = db.SqlInt("Menu.SelectIDbyClassVar.sql", new SqlParameter("@ClassName", "Settings"), new System.Data.SqlClient.SqlParameter("@Variable", settingName));
            if (menuID == -1)
            {
                Trace.TraceWarning("Brak MenuID dla uprawnienia: " + settingName);
                return true;
            }
            return IsOperationAllowed(menuID, roleID);
        }

        /// <summary>
        /// The lookup adds ".Visible" to the variable and passes which modules are active, so the
        /// SQL can narrow the match by module. Unlike the other checks, a missing menu entry hides
        /// the item. The userID argument takes no part in the query.
        /// </summary>
        public bool IsVariableVisible(string variable, string className, int userID)
        {
            int roleID = -1;
            if (Ustawienia.CurrentUser != null)
                roleID = Ustawienia.CurrentUser.RoleID;
            if (roleID < 0)
            {
                Trace.TraceWarning("Brak roli dla aktualnego użytkownika: " + Ustawienia.CurrentUser?.ToString()); 
                return false;
            }
            int menuID = db.SqlInt("Menu.SelectIDbyClassVarMod.sql", 
                new SqlParameter("@ClassName", className), 
                new System.Data.SqlClient.SqlParameter("@Variable", variable + ".Visible"),
                db.Par("@ModWar", ModuleManager.IsWarehouseActive()),
                db.Par("@ModInv", ModuleManager.IsInvoicesActive()),
                db.Par("@ModRent", ModuleManager.IsRentalActive()),
                db.Par("@ModOrd", ModuleManager.IsOrdersActive()),
                db.Par("@ModRes", ModuleManager.IsReservationsActive())
                );
            if (menuID == -1)
                return false;
            return IsOperationAllowed(menuID, roleID);
        }

        /// <summary>
        /// Base check that every other path ends in: the stored flag for this role and menu entry.
        /// </summary>
        public bool IsOperationAllowed(int menuID, int roleID)
        {
            return db.SqlBool("UprawnienieRoli.Value.sql", new System.Data.SqlClient.SqlParameter("@IDRoli", roleID), new System.Data.SqlClient.SqlParameter("@IDMenu", menuID));
        }


        /// <summary>
        /// Shortcut for the logged-in user, taking the ID from Ustawienia.IdUzytkownika.
        /// </summary>
        public bool IsOperationAllowed(string operationName)
        {
            return PermissionsDAO.Instance.IsOperationAllowed(operationName, Ustawienia.IdUzytkownika);
        }
        /// <summary>
        /// The role is taken from Ustawienia.CurrentUser and not from userID. An operation name
        /// with no menu row is allowed and logged. This is the path the OperationNames labels are
        /// meant for.
        /// </summary>
        public bool IsOperationAllowed(string operationName, int userID)
        {
            int roleID = -1;
            if (Ustawienia.CurrentUser != null)
                roleID = Ustawienia.CurrentUser.RoleID;
            if (roleID < 0)
            {
                Trace.TraceWarning("Brak roli dla aktualnego użytkownika: " + Ustawienia.CurrentUser?.ToString());
                return false;
            }
            int menuID = db.SqlInt("Menu.SelectIDbyName.sql", new SqlParameter("@Name", operationName));
            if (menuID == -1)
            {
                Trace.TraceWarning("Brak operacji o nazwie: " + operationName);
                return true;
            }
            return IsOperationAllowed(menuID, roleID);
        }

        /// <summary>
        /// Same as the name-only overload, but the menu row must also match className, so equal
        /// names under different classes are told apart.
        /// </summary>
        public bool IsOperationAllowed(string operationName, string className, int userID)
        {
            int roleID = -1;
            if (Ustawienia.CurrentUser != null)
                roleID = Ustawienia.CurrentUser.RoleID;
            if (roleID < 0)
            {
                Trace.TraceWarning("Brak roli dla aktualnego użytkownika: " + Ustawienia.CurrentUser?.ToString());
                return false;
            }
            int menuID = db.SqlInt("Menu.SelectIDbyNameClass.sql", new SqlParameter("@Name", operationName), new System.Data.SqlClient.SqlParameter("@Class", className));
            if (menuID == -1)
            {
                Trace.TraceWarning("Brak operacji o nazwie: " + operationName + " i klasie: " + className);
                return true;
            }
            return IsOperationAllowed(menuID, roleID);
        }

        /// <summary>
        /// Two checks in order: the document type must be allowed, then, when ShowUserDocsOnly is
        /// on, the document's owner must equal userID.
        /// </summary>
        public bool IsDocumentAllowed(int docID, RRM docType, int userID)
        {
            if (!IsDocumentTypeAllowed(docType, userID))
                return false;
            // ShowUserDocsOnly reads the setting for the current user's role. Only then is the
            // document's owner fetched through the DAO for its type.
            if (Instance.ShowUserDocsOnly)
            {
                int docUserID = DocumentDAOFactory.CreateDAO(docType).GetDocumentUserID(docID, docType);
                return userID == docUserID;
            }
            return true;

        }

        /// <summary>
        /// The main admin bypasses the check. Other users are checked with the role stored for
        /// userID, not the current user's role.
        /// </summary>
        public bool IsDocumentTypeAllowed(RRM docType, int userID)
        {
            if (UserDAO.Instance.IsMainAdmin(userID))
                return true;
            // The check uses the base type, so a derived type shares its base type's permission. A
            // menu ID of -1 is treated as "no entry" and allows the type.
            int menuID = GetDocumentMenuID((RRM)docType.BaseTypeID);
            if (menuID == -1)
                return true;
            return IsOperationAllowed(menuID, UserDAO.Instance.GetRoleID(userID));
        }
        /// <summary>
        /// Same as IsDocumentTypeAllowed without the main-admin bypass, for checking a role
        /// directly.
        /// </summary>
        public bool IsDocumentTypeAllowedForRole(RRM docType, int roleID)
        {
            int menuID = GetDocumentMenuID((RRM)docType.BaseTypeID);
            if (menuID == -1)
                return true;
            return IsOperationAllowed(menuID, roleID);
        }

        /// <summary>
        /// Finds the menu row named by the add-document label and returns its parent (IDRodzica).
        /// The permission is therefore read from the parent node that groups the document's
        /// operations, not from the add entry itself.
        /// </summary>
        private int GetDocumentMenuID(RRM docType)
        {
            string operationName = OperationNames.GetAddDocumentOperationName(docType);
            return db.SqlIntQ("SELECT TOP 1 IDRodzica FROM Menu WHERE Nazwa = @Name", new SqlParameter("@Name", operationName));
        }

        /// <summary>
        /// Creates the menu and permission entries for a derived document type in one SQL script.
        /// The type's category picks the edit and list window names and the module flags.
        /// </summary>
        public void CreatePermissionsForDerivedDocType(int docTypeID)
        {
            DocumentType type = DocumentTypeManager.Instance[docTypeID];
            string editWnd, listWnd;

            // The categories are tested in this order, and the first match wins. A type that
            // matches none throws before anything is written.
            if (DocHlpr.IsInvoiceType(type))
            {
                editWnd = "frmInvoiceEdit";
                listWnd = "frmInvoices";
            }
            else if (DocHlpr.IsOrderType(type))
            {
                editWnd = "frmOrderEdit";
                listWnd = "frmOrders";
            }
            else if (DocHlpr.IsWarehouseTransferType(type))
            {
                editWnd = "frmDocumentEdit";
                listWnd = "frmDocuments";
            }
            else if (DocHlpr.IsCustom(type))
            {
                editWnd = "frmCustomDocumentEdit";
                listWnd = "frmCustomDocuments";
            }
            else
                throw new Exception("Unsupported type of derieved document class: " + type);

            // The Warehouse flag covers both warehouse-transfer and custom types. The type ID is
            // passed both as a number and as text, and the current UI language is passed along. A
            // failed script raises LMPermissionsException.
            if (!db.SqlNonQuery("Menu.UaktualnijEM_DedDocs.sql",
                new SqlParameter("@TypeDbName", type.DbName),
                new SqlParameter("@TypeShortName", type.ShortName),
                new SqlParameter("@TypeName", type.Name),
                new SqlParameter("@NormalizedTypeName", type.NormalizedName),
                new SqlParameter("@TypeID", type.Id),
                new SqlParameter("@StrTypeID", type.Id.ToString()),
                new SqlParameter("@DocEditWndName", editWnd),
                new SqlParameter("@DocListWndName", listWnd),
                new SqlParameter("@Warehouse", DocHlpr.IsWarehouseTransferType(type) || DocHlpr.IsCustom(type)),
                new SqlParameter("@Orders", DocHlpr.IsOrderType(type)),
                new SqlParameter("@Invoices",DocHlpr.IsInvoiceType(type)),
                new SqlParameter("@Rental", DocHlpr.IsRentalType(type)),
                new SqlParameter("@Lang", T.Language)
                ))
            {
                throw new LMPermissionsException(db.LastError);
            }
        }

        /// <summary>
        /// Removes the menu entries generated for the derived type by its ID. A failure raises
        /// LMPermissionsException.
        /// </summary>
        public void DeletePermissionsForDerivedDocType(int docTypeID)
        {
            if (!db.SqlNonQuery("Menu.DeleteForDedDoc.sql", new SqlParameter("@TypeID", docTypeID)))
            {
                throw new LMPermissionsException(db.LastError);
            }
        }

        /// <summary>
        /// Uses the same category-to-window mapping as CreatePermissionsForDerivedDocType but only
        /// refreshes names. The two chains must be kept in step.
        /// </summary>
        internal void UpdatePermissionsNamesForDerivedDocType(int docTypeID)
        {
            DocumentType type = DocumentTypeManager.Instance[docTypeID];
            string editWnd, listWnd;

            if (DocHlpr.IsInvoiceType(type))
            {
                editWnd = "frmInvoiceEdit";
                listWnd = "frmInvoices";
            }
            else if (DocHlpr.IsOrderType(type))
            {
                editWnd = "frmOrderEdit";
                listWnd = "frmOrders";
            }
            else if (DocHlpr.IsWarehouseTransferType(type))
            {
                editWnd = "frmDocumentEdit";
                listWnd = "frmDocuments";
            }
            else if (DocHlpr.IsCustom(type))
            {
                editWnd = "frmCustomDocumentEdit";
                listWnd = "frmCustomDocuments";
            }
            else
                throw new Exception("Unsupported type of derieved document class: " + type);

            if (!db.SqlNonQuery("Menu.UpdateNames_DedDocs.sql",
                new SqlParameter("@TypeDbName", type.DbName),
                new SqlParameter("@TypeShortName", type.ShortName),
                new SqlParameter("@TypeName", type.Name),
                new SqlParameter("@NormalizedTypeName", type.NormalizedName),
                new SqlParameter("@TypeID", type.Id),
                new SqlParameter("@DocEditWndName", editWnd),
                new SqlParameter("@DocListWndName", listWnd)
                ))
            {
                throw new LMPermissionsException(db.LastError);
            }
        }

        /// <summary>
        /// Returns the user IDs found by the query for the given setting and value. The list is
        /// empty when nobody matches.
        /// </summary>
        public List<int> GetUsersWithPermissionSet(string setting, bool value)
        {
            List<int> userIDs = new List<int>();
            using (dbReader r = new dbReader(dbReaderTypes.FileWithQuery, 
                "Uzytkownik.UsersWithPermissionSet.sql", 
                new SqlParameter("@Setting", setting), 
                new SqlParameter("@Value", value)))
            {
                while (r.Read())
                    userIDs.Add(r.ColumnInt("IDUzytkownika"));
            }
            return userIDs;
        }

        #region Visual permissions

        /// <summary>
        /// True when the current role lacks the ShowAllUsersDocuments setting, so users see only
        /// their own documents. Because an unknown setting counts as allowed, a missing setting row
        /// means all documents are shown.
        /// </summary>
        public bool ShowUserDocsOnly
        {
            get
            {
                return !IsSettingAllowed("ShowAllUsersDocuments");
            }
        }

        /// <summary>
        /// Only the disabled-control names are loaded, one per row of the DisabledUIControl column,
        /// for the given role and menu entry.
        /// </summary>
        internal FormPermissionsData GetFormPermissions(int roleID, int menuID)
        {
            FormPermissionsData data = new FormPermissionsData();
            data.DisabledControls = SelectStringList( db.R("FormPermissions.Select.sql"), "DisabledUIControl",
                new SqlParameter[] { db.Par("@RoleID", roleID), db.Par("@MenuID", menuID) });

            return data;
        }

        /// <summary>
        /// Reads the DedicatedPermissions flag on the role's permission row for this menu entry.
        /// </summary>
        internal bool GetDedicatedFormPermissionsFlag(int menuID, int roleID)
        {
            return db.SqlBoolQ("SELECT DedicatedPermissions FROM [dbo].[UprawnienieRoli] WHERE [IDRoli] = @RoleID AND [IDMenu] = @MenuID",
                new SqlParameter[] { db.Par("@RoleID", roleID), db.Par("@MenuID", menuID) });
        }

        /// <summary>
        /// On failure, a soft LM exception is raised instead of returning a result.
        /// </summary>
        internal void UpdateDedicatedFormPermissionsFlag(int menuID, int roleID, bool flag)
        {
            if (!db.SqlNonQueryQ("UPDATE [dbo].[UprawnienieRoli] SET [DedicatedPermissions] = @Val WHERE [IDRoli] = @RoleID AND [IDMenu] = @MenuID",
                new SqlParameter[] { db.Par("@Val",flag), db.Par("@RoleID", roleID), db.Par("@MenuID", menuID) }))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Replaces the whole set of disabled controls for the role and menu entry: delete, then
        /// one insert per control. Everything runs as one batch between the transaction header and
        /// footer, so the old and new sets are never mixed. For example, two controls produce one
        /// delete followed by two inserts.
        /// </summary>
        internal void SaveFormPermissions(string formName, int roleID, int menuID, FormPermissionsData data)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(db.R("FormPermissions.Delete.sql")).Append(Environment.NewLine);

            // With an empty list, only the delete runs, which clears every disabled control for
            // this form.
            if (data.DisabledControls.Count > 0)
            {
                foreach (var ctrl in data.DisabledControls)
                {
                    // Each control name is written into the insert text as a SQL literal. RoleID
                    // and MenuID stay real parameters shared by every statement in the batch.
                    sb.Append(db.R("FormPermissions.Insert.sql").Replace("@DisabledUIControl",
                                    SqlUtils.ToSQLString(ctrl))).Append(Environment.NewLine);
                }
            }

            string script = db.R("TransactionHeader.sql") + Environment.NewLine + sb.ToString() + Environment.NewLine + db.R("TransactionFooter.sql");

            if(!db.SqlNonQueryQ(script,
                new SqlParameter[] { db.Par("@RoleID", roleID), db.Par("@MenuID", menuID) }))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Lists the menu IDs for which the role has dedicated form permissions, for callers that
        /// need to know which forms carry their own control restrictions.
        /// </summary>
        internal List<int> GetMenuIdsWithDedicatedPermissions(int roleID)
        {
            List<int> l = new List<int>();

            using(dbReader r=new dbReader(dbReaderTypes.FileWithQuery, 
                "UprawnienieRoli.SelectIdMenuWithDedicatedPerm.sql", db.Par("@RoleID", roleID)))
            {
                while(r.Read())
                    l.Add(r.ColumnInt("IDMenu"));
            }

            return l;
        }
        #endregion Visual permissions

    }

}
