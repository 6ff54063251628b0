/*
 * Applies per-role UI rules stored in the database to a form or other object by setting its
 * members through reflection. UstawDlaObiektu is the entry point. It reads the current user's role
 * and first tries dedicated form permissions, which disable or hide named controls. If none apply,
 * it reads the Menu rows for the object's class name and filters each row by document type,
 * new-or-existing state and active modules. It then writes the chosen string value to a dotted
 * member path. Path resolution first walks fields and properties, then falls back to a
 * case-insensitive depth-first search of the form's controls and tool strip items.
 */
namespace magazyn
{
    using magazyn.Controls;
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Managers;
    using magazyn.Logika.Modules;
    using System;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;

    public class WidocznoscKontrolek
    {
        /// <summary>
        /// Converts the string through the type's public Parse(string) when one exists, for example
        /// "false" to false for a bool member. Types without such a method, such as string itself,
        /// get the raw text.
        /// </summary>
        private static object ParsujString(Type typ, string wartosc)
        {
            MethodInfo method = typ.GetMethod("Parse", new Type[] { typeof(string) });
            if (method != null)
            {
                return method.Invoke(wartosc, new object[] { wartosc });
            }
            return wartosc;
        }

        /// <summary>
        /// Sets a field or a property. Any other kind of member is silently skipped.
        /// </summary>
        private static void UstawWartoscPola(MemberInfo mi, object o, string wartosc)
        {
            if (mi is FieldInfo)
            {
                FieldInfo info = (FieldInfo)mi;
                info.SetValue(o, ParsujString(info.FieldType, wartosc));
            }
            if (mi is PropertyInfo)
            {
                PropertyInfo info2 = (PropertyInfo)mi;
                info2.SetValue(o, ParsujString(info2.PropertyType, wartosc), null);
            }
        }

        /// <summary>
        /// Returns null for members that are neither fields nor properties.
        /// </summary>
        private static object ZwrocWartoscPola(MemberInfo mi, object o)
        {
            object wartosc = null;
            if (mi is FieldInfo)
            {
                wartosc = ((FieldInfo)mi).GetValue(o);
            }
            if (mi is PropertyInfo)
            {
                wartosc = ((PropertyInfo)mi).GetValue(o, null);
            }
            return wartosc;
        }

        /// <summary>
        /// Resolves a dotted path one segment at a time. For example, "btnSave.Enabled" on a form
        /// takes the first segment "btnSave", reads that member's value and recurses with
        /// "Enabled". When the class has no member with that name and the object is a Form, the
        /// named control is found in its control tree instead. Public and non-public instance
        /// members are searched, and only the first match is used.
        /// </summary>
        public static void UstawWlasciwoscDlaObiektu(object o, string zmienna, string wartosc)
        {
            string nazwa = zmienna;
            int index = zmienna.IndexOf('.');
            string reszta = "";
            if (index > 0)
            {
                nazwa = zmienna.Substring(0, zmienna.IndexOf('.'));
                reszta = zmienna.Substring(index + 1);
            }
            Type objectType = o.GetType();
            MemberInfo[] member = objectType.GetMember(nazwa, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            if (member.Length != 0)
            {
                MemberInfo mi = member[0];
                // index is -1 only when the path has no dot, so this branch is the last segment
                // and the value is written here.
                if (index < 0)
                {
                    UstawWartoscPola(mi, o, wartosc);
                }
                else
                {
                    UstawWlasciwoscDlaObiektu(ZwrocWartoscPola(mi, o), reszta, wartosc);
                }
            }
            else if ((o is Form) && (index > 0))
            {
                object kontrolka = FindControlWithName((Form)o, nazwa);
                if (kontrolka != null)
                {
                    UstawWlasciwoscDlaObiektu(kontrolka, reszta, wartosc);
                }
            }
            // Exact type check: for a ToolStripMenuItem, setting Visible (compared without case)
            // also sets Enabled to the same value, so a hidden menu item cannot be triggered by
            // its shortcut.
            if ((objectType == typeof(ToolStripMenuItem)) && (string.Compare("Visible", zmienna, true) == 0))
            {
                UstawWlasciwoscDlaObiektu(o, "Enabled", wartosc);
            }
        }

        private static object FindControlWithName(Form form, string name)
        {
            return FindControlWithName(form.Controls, name);
        }

        /// <summary>
        /// Depth-first search of tool strip items in which nested drop-down items are searched
        /// before the item's own name is compared. The first case-insensitive match is returned, or
        /// null.
        /// </summary>
        internal static object FindControlWithName(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripDropDownItem)
                {
                    object found = FindControlWithName(((ToolStripDropDownItem)item).DropDownItems, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
                if (string.Compare(item.Name, name, true) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches each control's children, then its tool strip items, and only then its own name.
        /// A nested match therefore wins over its parent when both share a name.
        /// </summary>
        private static object FindControlWithName(Control.ControlCollection controls, string name)
        {
            foreach (Control control in controls)
            {
                if (control.Controls.Count > 0)
                {
                    object found = FindControlWithName(control.Controls, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
                if (control is ToolStrip)
                {
                    object found = FindControlWithName(((ToolStrip)control).Items, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
                if (string.Compare(control.Name, name, true) == 0)
                {
                    return control;
                }
            }
            return null;
        }

        public static void UstawDlaObiektu(object o)
        {
            UstawDlaObiektu(o, null);
        }

        /// <summary>
        /// The int form of isNew means -1 for unknown, 1 for a new document and 0 for an existing
        /// one. The bool overload maps true to 1 and false to 0.
        /// </summary>
        public static void UstawDlaObiektu(object o, RRM docType)
        {
            UstawDlaObiektu(o, docType, -1);
        }

        public static void UstawDlaObiektu(object o, RRM docType, bool isNew)
        {
            UstawDlaObiektu(o, docType, isNew ? 1 : 0);
        }

        public static void UstawDlaObiektu(object o, RRM docType, int isNew)
        {
            int roleID = -1;
            // Without a logged-in user, or with a negative role id, no rules are applied at all.
            if (Ustawienia.CurrentUser != null)
                roleID = Ustawienia.CurrentUser.RoleID;
            if (roleID < 0)
                return;

            Type oType = o.GetType();
            // When dedicated permissions exist for this form, role and document type, they replace
            // the generic Menu rules entirely.
            if (PerformDedicatedFormPermission(o, docType, roleID))
                return;

            // Module states are read once here and passed to CheckModuleFast for every row,
            // instead of asking ModuleManager again inside the loop.
            bool CheckIfOrdersModuleActive = ModuleManager.IsActive(ModuleCodes.Orders);
            bool CheckIfInvoicesModuleActive = ModuleManager.IsActive(ModuleCodes.Invoices);
            bool CheckIfWarehouseModuleActive = ModuleManager.IsActive(ModuleCodes.Warehouse);
            bool CheckIfRentalModuleActive = ModuleManager.IsRentalActive();
            bool CheckIfReservationsModuleActive = ModuleManager.IsReservationsActive();

            using (dbReader reader =
                new dbReader("Menu.SelectByRoleID.sql",
                    new SqlParameter("@IDRoli", roleID),
                    new SqlParameter("@Klasa", oType.Name)))
            {
                while (reader.Read())
                {
                    // Rows whose condition does not match are skipped, leaving the member
                    // untouched. Matching rows get WartoscFalse by default, and WartoscTrue only
                    // when the Wartosc column is true and one of the row's modules is active.
                    if (VerifyCondition(reader.Column("Warunek"), docType, isNew))
                    {
                        string wartosc = reader.Column("WartoscFalse");
                        string zmienna = reader.Column("Zmienna");
                        if (reader.ColumnBool("Wartosc") && CheckModuleFast(reader, CheckIfWarehouseModuleActive, CheckIfOrdersModuleActive, CheckIfInvoicesModuleActive, 
                            CheckIfRentalModuleActive, CheckIfReservationsModuleActive))
                            wartosc = reader.Column("WartoscTrue");
                        UstawWlasciwoscDlaObiektu(o, zmienna, wartosc);
                    }
                }
            }
        }

        /// <summary>
        /// Condition text is "docType" or "docType&amp;flag". For example, "PZ&amp;true" matches
        /// only a PZ document with isNew 1, and "PZ&amp;false" only one with isNew 0. An empty
        /// condition matches everything. With a flag present, isNew -1 never matches.
        /// </summary>
        private static bool VerifyCondition(string conditionFromDB, RRM docType, int isNew)
        {
            if (string.IsNullOrEmpty(conditionFromDB))
                return true;
            if (docType == null && string.IsNullOrEmpty(conditionFromDB))
                return true;

            // Parts after the second are not examined, so they do not affect the result.
            string[] parts = conditionFromDB.Split('&');
            if (!CompareDocType(parts[0], docType))
                return false;

            if (parts.Length == 2)
            {
                if (isNew == -1)
                    return false;
                bool b = false;
                if (bool.TryParse(parts[1], out b))
                {
                    if (isNew == 1 && b == true)
                        return true;
                    else if (isNew == 0 && b == false)
                        return true;
                    else return false;
                }
                else
                    ExceptionHelper.ThrowLMExceptionSoft("Error verifying dbo.Menu condition: " + conditionFromDB);
            }

            return true;
        }

        /// <summary>
        /// When both the db name and docType are empty or null they match, and when only one is set
        /// they do not. A numeric db name is compared with docType.TypeID. Any other name is looked
        /// up, case-sensitively, against the DbName of each type in DocumentTypeManager, and the
        /// first hit is compared with docType.
        /// </summary>
        private static bool CompareDocType(string dbDocName, RRM docType)
        {
            if (!string.IsNullOrEmpty(dbDocName) && docType == null)
                return false;
            if (string.IsNullOrEmpty(dbDocName) && docType != null)
                return false;
            if (string.IsNullOrEmpty(dbDocName) && docType == null)
                return true;

            int i = -1;
            if (Int32.TryParse(dbDocName, out i))
            {
                return i == docType.TypeID;
            }

            RRM rrm = null;
            foreach (int k in DocumentTypeManager.Instance.DocumentTypeMap.Keys)
            {
                if (string.Compare(DocumentTypeManager.Instance[k].DbName, dbDocName) == 0)
                {
                    rrm = (RRM)k;
                    break;
                }
            }

            if (rrm == null)
                return false;
            return rrm.Equals(docType);
        }

        /// <summary>
        /// Marked Obsolete with error set, so any call to it is rejected at build time.
        /// CheckModuleFast carries the same logic with module states passed in.
        /// </summary>
        [Obsolete("", true)]
        private static bool CheckModule(dbReader reader)
        {
            bool magazyn = true;
            if (reader.ContainsColumn("Magazyn"))
                magazyn = reader.ColumnBool("Magazyn");

            bool faktury = false;
            if (reader.ContainsColumn("Faktury"))
                faktury = reader.ColumnBool("Faktury");

            bool zamowienia = false;
            if (reader.ContainsColumn("Zamowienia"))
                zamowienia = reader.ColumnBool("Zamowienia");

            bool wypozyczalnia = false;
            if (reader.ContainsColumn("Wypozyczalnia"))
                wypozyczalnia = reader.ColumnBool("Wypozyczalnia");

            bool dedykowana = false;
            if (reader.ContainsColumn("Dedykowana"))
                dedykowana = reader.ColumnBool("Dedykowana");

            bool rezerw = false;
            if (reader.ContainsColumn("Rezerwacje"))
                rezerw = reader.ColumnBool("Rezerwacje");

            if (magazyn && ModuleManager.IsActive(ModuleCodes.Warehouse))
                return true;
            else if (faktury && ModuleManager.IsActive(ModuleCodes.Invoices))
                return true;
            else if (zamowienia && ModuleManager.IsActive(ModuleCodes.Orders))
                return true;
            else if (wypozyczalnia && ModuleManager.IsRentalActive())
                return true;
            else if (rezerw && ModuleManager.IsReservationsActive())
                return true;
            else if (dedykowana)
                throw new Exception("Dedicated module not yet implemented");

            return false;
        }

        /// <summary>
        /// Absent columns default to false, except Magazyn, which defaults to true. The first flag
        /// whose module is active wins, in the order warehouse, invoices, orders, rental,
        /// reservations. A Dedykowana row throws only when none of those matched.
        /// </summary>
        private static bool CheckModuleFast(dbReader reader, bool isWarehouseActive, bool isOrdersActive, bool isInvoicesActive, bool isRentalActive, bool isReservationsActive)
        {
            bool magazyn = true;
            if (reader.ContainsColumn("Magazyn"))
                magazyn = reader.ColumnBool("Magazyn");

            bool faktury = false;
            if (reader.ContainsColumn("Faktury"))
                faktury = reader.ColumnBool("Faktury");

            bool zamowienia = false;
            if (reader.ContainsColumn("Zamowienia"))
                zamowienia = reader.ColumnBool("Zamowienia");

            bool dedykowana = false;
            if (reader.ContainsColumn("Dedykowana"))
                dedykowana = reader.ColumnBool("Dedykowana");

            bool wypozyczalnia = false;
            if (reader.ContainsColumn("Wypozyczalnia"))
                wypozyczalnia = reader.ColumnBool("Wypozyczalnia");

            bool rezerw = false;
            if (reader.ContainsColumn("Rezerwacje"))
                rezerw = reader.ColumnBool("Rezerwacje");

            if (magazyn && isWarehouseActive)
                return true;
            else if (faktury && isInvoicesActive)
                return true;
            else if (zamowienia && isOrdersActive)
                return true;
            else if (wypozyczalnia && isRentalActive)
                return true;
            else if (rezerw && isReservationsActive)
                return true;
            else if (dedykowana)
                throw new Exception("Dedicated module not yet implemented");

            return false;
        }

        /// <summary>
        /// Returns true when dedicated permissions were applied, which tells the caller to skip the
        /// Menu rules. The condition is a document-type prefix followed by "%": "%" alone with no
        /// type, the DbName for basic types, and the numeric type id otherwise. o is cast to Form,
        /// so it must be a form on this path.
        /// </summary>
        private static bool PerformDedicatedFormPermission(object o, RRM docType, int roleID)
        {
            Type oType = o.GetType();

            string condition = null;
            if (docType == null)
                condition = "%";
            else if (docType.IsBasicType())
                condition = DocumentTypeManager.Instance[docType].DbName + "%";
            else
                condition = ((int)docType).ToString() + "%";

            int IsDedicatedForm = db.SqlInt("UprawnienieRoli.IsDedicatedFormPermissions.sql",
                db.Par("@FormName", oType.Name),
                db.Par("@Condition", condition),
                db.Par("@RoleID", roleID));

            // -1 from db.SqlInt signals a query error, which is logged with db.LastError. The form
            // then falls back to the generic rules.
            if (IsDedicatedForm == -1)
            {
                Trace.TraceError("Błąd weryfikacji dedykowanych uprawnień: " + db.LastError);
                return false;
            }
            if (IsDedicatedForm != 1)
                return false;

            using (dbReader reader = new dbReader(dbReaderTypes.FileWithQuery, "FormPermissions.Select1.sql",
                db.Par("@FormName", oType.Name),
                db.Par("@Condition", condition),
                db.Par("@RoleID", roleID)))
            {
                while (reader.Read())
                {
                    string zmienna = reader.Column("DisabledUIControl");
                    // The control kind decides how it is locked. LMComboBox, PopupButton and
                    // LMButton get Permitted set to false, TextBox becomes ReadOnly, and other
                    // controls are disabled. Anything else, including tool strip items and names
                    // not found, is hidden through Visible.
                    object obj = FindControlWithName((Form)o, zmienna);
                    if (obj is LMComboBox || obj is PopupButton || obj is LMButton)
                        UstawWlasciwoscDlaObiektu(o, zmienna + ".Permitted", "false");
                    else if (obj is TextBox)
                        UstawWlasciwoscDlaObiektu(o, zmienna + ".ReadOnly", "true");
                    else if (obj is Control)
                        UstawWlasciwoscDlaObiektu(o, zmienna + ".Enabled", "false");
                    else
                        UstawWlasciwoscDlaObiektu(o, zmienna + ".Visible", "false");
                }
            }
            return true;
        }
    }
}
