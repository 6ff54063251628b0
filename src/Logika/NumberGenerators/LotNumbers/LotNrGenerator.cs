/*
 * Builds lot numbers from the LotNumberPattern setting, using the shared NumberGenerator flow with
 * its own placeholder set. Besides the date, warehouse, user and company placeholders,
 * @DOCFIELD[column] inserts a dedicated-column value of the document in DocID. The highest
 * existing counter comes from the ElementuRuchuMagazynowego.TopLotNumber.sql query.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO;

namespace magazyn.Logika.NumberGenerators.LotNumbers
{
    internal class LotNrGenerator : NumberGenerator
    {
        public DocumentID DocID { get; set; } = DocumentID.None;

        public LotNrGenerator() : base()
        {
        }

        public LotNrGenerator(int docID, RRM docType) : this()
        {
            DocID = new DocumentID(docID, docType);
        }

        protected override void WczytajPodstawoweFormaty()
        {
            NumberTemplates.Clear();
            NumberTemplates.Add("d{1,2}", new MatchEvaluator(WzorzecDD));
            NumberTemplates.Add("m{1,2}", new MatchEvaluator(WzorzecMM));
            NumberTemplates.Add("y{1,4}", new MatchEvaluator(WzorzecYYYY));
            NumberTemplates.Add("@DOCFIELD\\[(?<col>[_\\w]+)\\]", new MatchEvaluator(WzorzecKolumnaDokumentu));
            NumberTemplates.Add("(MAG)", new MatchEvaluator(WzorzecMagazyn));
            NumberTemplates.Add("@USER_NAME", new MatchEvaluator(WzorzecUzytkownikNazwa));
            NumberTemplates.Add("@USER_LOGIN", new MatchEvaluator(WzorzecUzytkownikLogin));
            NumberTemplates.Add(PATTERN_COMPANY, new MatchEvaluator(WzorzecKontoFirmowe));
        }

        /// <summary>
        /// The column's table is chosen from the document's type. A null value also gives empty
        /// text.
        /// </summary>
        protected string WzorzecKolumnaDokumentu(Match m)
        {
            if (DocID == DocumentID.None)
                return "";

            string columnName = m.Groups["col"].Value;
            string tableName = DedicatedColumnTables.DedicatedTableForDocumentType(DocID.Type);
            object columnValueObj = DedicatedColumnsDAO.Instance.GetColumnValue(tableName, columnName, DocID.ID);

            return columnValueObj?.ToString() ?? "";
        }

        protected override string GetNumberTemplate()
        {
            string prefix = Ustawienia.LotNumberPattern;
            Regex reDocField = new Regex("@DOCFIELD\\[(?<col>[_\\w]+)\\]");
            foreach (Match m in reDocField.Matches(prefix))
            {
                // Upper-cases each @DOCFIELD[...] token so the case-sensitive lowercase date keys
                // d, m and y cannot match letters of the column name; "@DOCFIELD[lot_day]" becomes
                // "@DOCFIELD[LOT_DAY]". The regex only matches an upper-case "@DOCFIELD", so in
                // practice only the column part changes.
                prefix = prefix.Replace(m.Value, m.Value.ToUpper());
            }
            return prefix;
        }

        protected override int GetCurrentTopNumberInternal(string template, int patternIndex, int rightPartLen)
        {
            int currentNr = db.SqlInt("ElementuRuchuMagazynowego.TopLotNumber.sql",
                                        new[]
                                        {
                                            new SqlParameter("@PatternIndex", patternIndex),
                                            new SqlParameter("@PatternToEndLen", rightPartLen),
                                            new SqlParameter("@Pattern", template)
                                        });

            // A query result of -1 becomes 0, so the first lot number gets counter 1.
            if (currentNr == -1)
                return 0;

            return currentNr;

        }
    }
}
