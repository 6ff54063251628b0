using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace magazyn.Logika.Mail
{
    /// <summary>
    /// E-mail helpers: placeholders in addresses, subjects and bodies, the HTML body and the logo
    /// image. A placeholder names a column of the document's contractor ([Kontrahent.Email]), of
    /// the document's warehouse ([Magazyn.Nazwa]) or a document field ([Dokument.Numer],
    /// [Dokument.Data]). "&lt;logo&gt;" in a body marks where the logo image goes.
    /// </summary>
    public static class MailUtils
    {
        public static readonly Regex ContractorFieldRegex = new Regex(@"\[Kontrahent\.(?<column>\w+)\]", RegexOptions.IgnoreCase);
        public static readonly Regex WarehouseFieldRegex = new Regex(@"\[Magazyn\.(?<column>\w+)\]", RegexOptions.IgnoreCase);
        public static readonly Regex DocumentFieldRegex = new Regex(@"\[Dokument\.(?<column>\w+)\]", RegexOptions.IgnoreCase);

        private static readonly Regex HtmlTagRegex = new Regex(
            @"<\s*/?\s*(html|head|body|p|br|div|span|table|tr|td|th|b|i|u|strong|em|a|img|font|h[1-6]|ul|ol|li|hr|center|style)\b[^>]*>",
            RegexOptions.IgnoreCase);
        private static readonly Regex EncodedLogoRegex = new Regex(@"&lt;logo&gt;", RegexOptions.IgnoreCase);

        private const string DbImagePrefix = "db://";

        /// <summary>
        /// True when the text holds HTML markup (any of the usual tags); the &lt;logo&gt; marker
        /// alone does not count.
        /// </summary>
        public static bool IsHtmlMailBody(string text)
        {
            if (String.IsNullOrEmpty(text))
                return false;

            return HtmlTagRegex.IsMatch(text);
        }

        /// <summary>
        /// An HTML body is returned unchanged. Plain text is HTML-encoded and its line breaks
        /// become &lt;br&gt;; the &lt;logo&gt; marker is kept as it is.
        /// </summary>
        public static string MakeEmailBodyHtml(string text)
        {
            if (text == null)
                return "";

            if (IsHtmlMailBody(text))
                return text;

            string html = WebUtility.HtmlEncode(text);
            html = EncodedLogoRegex.Replace(html, "<logo>");
            html = html.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br>" + Environment.NewLine);
            return html;
        }

        /// <summary>
        /// Fills the placeholders of a subject for the document; line breaks become spaces.
        /// </summary>
        public static string PrepareSubject(string subject, int docID, RRM docType)
        {
            if (String.IsNullOrEmpty(subject))
                return subject;

            subject = ReplaceFields(subject, docID, docType, false);
            return subject.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Fills the placeholders of a body for the document. Values are HTML-encoded when the
        /// body is HTML.
        /// </summary>
        public static string PrepareBody(string body, int docID, RRM docType)
        {
            if (String.IsNullOrEmpty(body))
                return body;

            return ReplaceFields(body, docID, docType, IsHtmlMailBody(body));
        }

        private static string ReplaceFields(string text, int docID, RRM docType, bool htmlEncode)
        {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);

            int accountID = -1;
            if (ContractorFieldRegex.IsMatch(text))
                accountID = dao.GetAccountID(docID);

            text = ContractorFieldRegex.Replace(text, m =>
                FieldValue(accountID != -1 ? ContractorDAO.Instance.SelectColumn(accountID, m.Groups["column"].Value) : null, htmlEncode));

            text = WarehouseFieldRegex.Replace(text, m =>
                FieldValue(SelvaRioDAO.Instance.SelectWarehouseColumn(dao.GetDocumentWarehouseID(docID), m.Groups["column"].Value), htmlEncode));

            text = DocumentFieldRegex.Replace(text, m =>
            {
                string column = m.Groups["column"].Value;
                if (String.Equals(column, "Numer", StringComparison.OrdinalIgnoreCase))
                    return FieldValue(dao.GetNumber(docID), htmlEncode);
                if (String.Equals(column, "Data", StringComparison.OrdinalIgnoreCase))
                    return FieldValue(dao.GetDocumentDate(docID).ToString("yyyy-MM-dd"), htmlEncode);
                // An unknown document field is left as written.
                return m.Value;
            });

            return text;
        }

        private static string FieldValue(object value, bool htmlEncode)
        {
            string s = (value == null || value == DBNull.Value) ? "" : value.ToString();
            return htmlEncode ? WebUtility.HtmlEncode(s) : s;
        }

        /// <summary>
        /// Writes the logo image stored in the database under the given name (optionally with the
        /// "db://" prefix) to a temporary file and returns its path; an existing local file is
        /// returned as it is. Null when there is no such image.
        /// </summary>
        public static string EMailLogoToTempFile(string logo)
        {
            if (String.IsNullOrEmpty(logo) || logo.Trim().Length == 0)
                return null;

            if (!logo.StartsWith(DbImagePrefix, StringComparison.OrdinalIgnoreCase) && File.Exists(logo))
                return logo;

            string name = logo.StartsWith(DbImagePrefix, StringComparison.OrdinalIgnoreCase) ? logo.Substring(DbImagePrefix.Length) : logo;

            byte[] image = db.SqlImage("Images.SelectImage.sql", new SqlParameter("@Name", name));
            if (image == null || image.Length == 0)
            {
                Trace.TraceWarning("Brak pliku graficznego logo w bazie: " + name);
                return null;
            }

            string fileName = name;
            foreach (char c in Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(c, '_');

            if (Path.GetExtension(fileName).Length == 0)
                fileName += ImageExtension(image);

            string dir = Path.Combine(Path.GetTempPath(), "magazyn_logo");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, fileName);
            File.WriteAllBytes(path, image);
            return path;
        }

        /// <summary>
        /// File extension for the image data, so the attachment gets the right content type.
        /// </summary>
        private static string ImageExtension(byte[] image)
        {
            try
            {
                using (var ms = new MemoryStream(image))
                using (var img = Image.FromStream(ms))
                {
                    if (img.RawFormat.Equals(ImageFormat.Jpeg))
                        return ".jpg";
                    if (img.RawFormat.Equals(ImageFormat.Gif))
                        return ".gif";
                    if (img.RawFormat.Equals(ImageFormat.Bmp))
                        return ".bmp";
                }
            }
            catch (ArgumentException)
            {
                // not an image System.Drawing can read: saved as PNG by name only
            }
            return ".png";
        }
    }
}
