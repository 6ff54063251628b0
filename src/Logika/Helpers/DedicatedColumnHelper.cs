using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Values of dedicated columns that link to something:
    /// <list type="bullet">
    /// <item>AccountLink: "name{AID:id}" (the text before "{" is what reports show),</item>
    /// <item>DocLink: "lmdoc://type.id.label" (type is the RRM value, label the document number),</item>
    /// <item>Attachment: "selvario://id/fileName", id being IDAttachment of dbo.Attachments, which
    /// holds the file itself.</item>
    /// </list>
    /// Also hides on grids the dedicated columns limited away from a document type.
    /// </summary>
    public static class DedicatedColumnHelper
    {
        private const string AttachmentType = "Attachment";

        #region Widoczność kolumn

        public static void HideLimitedDedicatedColumns(DynamicGridCtrl grid, RRM docType, string table)
        {
            HideLimitedDedicatedColumns(grid, docType, table, Trilean.Unset);
        }

        /// <summary>
        /// Hides on the grid each visible dedicated column of the table that its limitations hide
        /// for the document type (and product/non-product lines when isProduct is set). An
        /// attachment column's preview column goes with it.
        /// </summary>
        public static void HideLimitedDedicatedColumns(DynamicGridCtrl grid, RRM docType, string table, Trilean isProduct)
        {
            List<DedicatedColumn> all = DedicatedColumnsDAO.Instance.GetDedicatedColumns(table, true);
            List<DedicatedColumn> shown = DedicatedColumnsDAO.Instance.GetDedicatedColumns(table, true, docType, null, isProduct);

            List<int> shownIDs = new List<int>();
            foreach (DedicatedColumn col in shown)
                shownIDs.Add(col.Id);

            foreach (DedicatedColumn col in all)
            {
                if (shownIDs.Contains(col.Id))
                    continue;

                string name = col.Name.Trim();
                grid.HideColumn(name);
                if (col.Type == AttachmentType)
                    grid.HideColumn(name + " - " + T.R("podgląd"));
            }
        }

        #endregion

        #region AccountLink

        public static string ToAccountLinkData(int accountID, string name)
        {
            return (name ?? "").Trim() + "{" + DedicatedColumn.AccountLinkPrefix + accountID + "}";
        }

        /// <summary>
        /// The contractor ID of an account link value; -1 when the value holds none.
        /// </summary>
        public static int FromAccountLinkData(string data)
        {
            if (String.IsNullOrEmpty(data))
                return -1;

            string marker = "{" + DedicatedColumn.AccountLinkPrefix;
            int inx = data.LastIndexOf(marker);
            if (inx == -1)
                return -1;

            string id = data.Substring(inx + marker.Length).TrimEnd('}', ' ');
            int accountID;
            if (!int.TryParse(id, out accountID))
                return -1;

            return accountID;
        }

        #endregion

        #region DocLink

        /// <summary>
        /// Link to the document; label gets the document number (or its type name and ID when the
        /// document has no number).
        /// </summary>
        public static string PrepareDocLink(DocumentID doc, out string label)
        {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(doc.Type, doc.IsArchive);
            label = dao.GetNumber(doc.ID);
            if (Str.IsEmpty(label))
                label = T.R(DocumentTypeManager.Instance.GetType(doc.Type).Name) + " " + doc.ID;

            return DedicatedColumn.DocLinkPrefix + (int)doc.Type + "." + doc.ID + "." + label;
        }

        /// <summary>
        /// Reads the document type and ID from a link; false when the text is not a document link.
        /// </summary>
        public static bool DocLinkToID(string link, out int docTypeID, out int docID)
        {
            docTypeID = docID = -1;
            if (link == null || !link.StartsWith(DedicatedColumn.DocLinkPrefix, StringComparison.OrdinalIgnoreCase))
                return false;

            string[] parts = link.Substring(DedicatedColumn.DocLinkPrefix.Length).Split(new char[] { '.' }, 3);
            if (parts.Length < 2)
                return false;

            return int.TryParse(parts[0], out docTypeID) && int.TryParse(parts[1], out docID);
        }

        /// <summary>
        /// The label of a document link (the text after the second dot); the link itself when it
        /// has none.
        /// </summary>
        public static string DocLinkToName(string link)
        {
            if (link == null)
                return "";

            string text = link.StartsWith(DedicatedColumn.DocLinkPrefix, StringComparison.OrdinalIgnoreCase)
                ? link.Substring(DedicatedColumn.DocLinkPrefix.Length) : link;
            string[] parts = text.Split(new char[] { '.' }, 3);
            if (parts.Length < 3 || parts[2].Length == 0)
                return link;

            return parts[2];
        }

        #endregion

        #region Attachment

        public static string AttachmentLinkFromID(int attachmentID)
        {
            return DedicatedColumn.AttachmentPrefix + attachmentID + "/" + AttachmentsDAO.Instance.GetName(attachmentID);
        }

        /// <summary>
        /// IDAttachment of an attachment link; -1 when the text is not one.
        /// </summary>
        public static int AttachmentUrlToID(string url)
        {
            if (url == null || !url.StartsWith(DedicatedColumn.AttachmentPrefix, StringComparison.OrdinalIgnoreCase))
                return -1;

            string rest = url.Substring(DedicatedColumn.AttachmentPrefix.Length);
            int slash = rest.IndexOf('/');
            if (slash != -1)
                rest = rest.Substring(0, slash);

            int id;
            if (!int.TryParse(rest, out id))
                return -1;
            return id;
        }

        /// <summary>
        /// The file name of an attachment link; the text itself when it is not a link.
        /// </summary>
        public static string AttachmentUrlToName(string url)
        {
            if (url == null)
                return "";

            if (!url.StartsWith(DedicatedColumn.AttachmentPrefix, StringComparison.OrdinalIgnoreCase))
                return url;

            string rest = url.Substring(DedicatedColumn.AttachmentPrefix.Length);
            int slash = rest.IndexOf('/');
            return slash != -1 ? rest.Substring(slash + 1) : rest;
        }

        /// <summary>
        /// Stores the file in the database as an attachment of the dedicated column and returns
        /// its link.
        /// </summary>
        public static string AddAttachment(string fileName, DedicatedColumn column)
        {
            byte[] data = File.ReadAllBytes(fileName);
            string name = Path.GetFileName(fileName);

            int id = db.ThrowIf(db.SqlInt("Attachments.Insert.sql",
                new SqlParameter("@FileName", name),
                new SqlParameter("@Data", System.Data.SqlDbType.VarBinary, -1) { Value = data },
                new SqlParameter("@Table", column != null ? (object)column.Table : DBNull.Value),
                new SqlParameter("@Column", column != null ? (object)column.Column : DBNull.Value),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika)));

            return DedicatedColumn.AttachmentPrefix + id + "/" + name;
        }

        /// <summary>
        /// Writes the attachment to a temporary file and returns its path; null when the link is
        /// not an attachment link or the attachment no longer exists.
        /// </summary>
        public static string LoadSelvaRioAttachment(string url)
        {
            int id = AttachmentUrlToID(url);
            if (id == -1)
                return null;

            byte[] data = db.SqlImage("Attachments.SelectData.sql", new SqlParameter("@ID", id));
            if (data == null)
                return null;

            string name = AttachmentUrlToName(url);
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            if (Str.IsEmpty(name))
                name = id.ToString();

            string dir = Path.Combine(Path.GetTempPath(), "magazyn_zalaczniki", id.ToString());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Opens the attachment with the program the system associates with its file type.
        /// </summary>
        public static void OpenSelvaRioAttachment(string url)
        {
            string path = LoadSelvaRioAttachment(url);
            if (path == null)
                throw new Exception(T.R("Brak załącznika w bazie danych") + ": " + AttachmentUrlToName(url));

            Process.Start(path);
        }

        /// <summary>
        /// Removes the attachment from the database. One still shared by another row (it was
        /// picked from the database for it) is kept: the edited row itself may still hold the
        /// link, so up to one reference is allowed.
        /// </summary>
        public static void DeleteAttachment(string url)
        {
            int id = AttachmentUrlToID(url);
            if (id == -1)
                return;

            if (CountAttachmentReferences(url) > 1)
                return;

            db.ThrowIf(db.SqlNonQuery("Attachments.Delete.sql", new SqlParameter("@ID", id)));
        }

        /// <summary>
        /// Attachment links held by the Attachment dedicated columns of one row of the table.
        /// Read before the row is deleted, then passed to DeleteUnusedAttachments.
        /// </summary>
        public static List<string> GetAttachmentsForTable(string table, string idColumn, int id)
        {
            List<string> result = new List<string>();
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns(table))
            {
                if (col.Type != AttachmentType)
                    continue;

                object value = DedicatedColumnsDAO.Instance.GetColumnValue(col.Table, idColumn, col.Column, id);
                if (value is string && AttachmentUrlToID((string)value) != -1 && !result.Contains((string)value))
                    result.Add((string)value);
            }
            return result;
        }

        /// <summary>
        /// Removes from the database each of the attachments no dedicated column refers to any
        /// more. A failure is traced and the rest are still tried.
        /// </summary>
        public static void DeleteUnusedAttachments(List<string> urls)
        {
            if (urls == null)
                return;

            foreach (string url in urls)
            {
                try
                {
                    int id = AttachmentUrlToID(url);
                    if (id == -1 || CountAttachmentReferences(url) > 0)
                        continue;

                    db.ThrowIf(db.SqlNonQuery("Attachments.Delete.sql", new SqlParameter("@ID", id)));
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Nie udało się usunąć załącznika " + url + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// How many rows hold the link in any Attachment dedicated column.
        /// </summary>
        private static int CountAttachmentReferences(string url)
        {
            int count = 0;
            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumnsInternal(null, Trilean.Unset))
            {
                if (col.Type != AttachmentType)
                    continue;

                count += db.ThrowIf(db.SqlIntQ("SELECT COUNT(*) FROM [dbo].[" + col.Table + "] WHERE [" + col.Column + "] = @Url",
                    new SqlParameter("@Url", url)));
            }
            return count;
        }

        #endregion
    }
}
