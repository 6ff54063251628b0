/*
 * Expands @DEDICATED markers in SQL text into extra select-list columns for the dedicated columns
 * defined under the marker's id. AddDedicatedColumns finds markers with m_regex, collects names
 * shared across ids with FindDuplicatedColumnNames, and parses optional {expr AS label}
 * multipliers with PrepareAmountPostfix. For each dedicated column it inserts text just before the
 * marker, so the additions accumulate in order ahead of it. The variant part of the marker selects
 * raw values, nulls, sums, bare columns or a type filter. Account links get lookups from
 * PrepareAdditionalAccountColumns and attachments a preview from PrepareAttachmentPreview, and
 * each marker is removed last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.Logika.DAO;
using System.Data.SqlClient;
using magazyn.Logika.Model.DedicatedColumns;
using System.Text.RegularExpressions;

namespace magazyn.Logika.DbUtils
{
    class DedicatedColumnsInjector
    {
        static Regex m_regex = new Regex(@"@DEDICATED(_[a-zA-Z0-9!ł]+){2,3}(_\{[\w\.\[\], ]+\}){0,1}\s");

        /// <summary>
        /// Any other variant is a column type to keep, or to drop when it has a leading !. ALL is
        /// matched as a prefix, so ALLA also takes the unfiltered path.
        /// </summary>
        private const string ALL   = "ALL";
        private const string ALLA  = "ALLA";
        private const string EMPTY = "EMPTY";
        private const string NAMES = "NAMES";
        private const string SUM   = "SUM";
        private const string NAMESND = "NAMESND";
        
        /// <summary>
        /// Metoda dodająca kolumny dedykowane do zapytania.
        /// </summary>
        /// <param name="query">Zapytanie sql</param>
        /// <returns>Zapytanie z dodanymi kolumnami.</returns>
        public static string AddDedicatedColumns(string query)
        {
            MatchCollection matches = m_regex.Matches(query);
            if (matches.Count == 0)
            {
                // Text that still contains @DEDICATED_ without a valid match is a malformed marker
                // and is rejected.
                if (query.Contains("@DEDICATED_")) //wykrycie błędu w składni @DEDICATED_
                {
                    throw new Exception("Improper syntax of @DEDICATED parameter in query: " + query);
                }
                else
                    return query;
            }
            List<string> duplicatedNames = FindDuplicatedColumnNames(query, matches);

            foreach (Match m in matches)
            {                
                List<AmountPostfix> amountPostfix = PrepareAmountPostfix(query, m.Value);
                int braceIdx = m.Value.IndexOf("_{");
                // Without braces, '@DEDICATED_Items_ALL_t ' splits into @DEDICATED, Items, ALL and
                // 't '. With braces, only the text before _{ is split and the brace block is
                // appended whole, so underscores and commas inside it survive.
                var varSplit = braceIdx < 0 ? m.Value.Split('_')
                    : m.Value.Substring(0, braceIdx).Split('_').Concat(new[] { m.Value.Substring(braceIdx + 1) }).ToArray();
                if ( (varSplit.Length != 3 && varSplit.Length != 4 && varSplit.Length != 5) || (string.IsNullOrEmpty(varSplit[1]) || string.IsNullOrEmpty(varSplit[2])) )
                {
                    throw new Exception("Improper syntax of @DEDICATED parameter in query: " + query);
                }                
                string variant = varSplit[2].ToUpper().Trim();

                string tableNameToUse = varSplit[1];

                string id = varSplit[1];
                // The fourth part is an alias unless it is a brace block that parsed into
                // multipliers; with five parts it is always the alias. For example,
                // @DEDICATED_Items_ALL_t_{q AS Qty} uses t, while @DEDICATED_Items_ALL_{q AS Qty}
                // keeps Items.
                if ((varSplit.Length == 4 && !string.IsNullOrEmpty(varSplit[3]) && (amountPostfix == null || amountPostfix.Count == 0) )
                    || (varSplit.Length == 5) )
                {
                    tableNameToUse = varSplit[3].Trim();
                }

                bool isEmptyVariant = variant == EMPTY;
                List<DedicatedColumn> DCs = DedicatedColumnsDAO.Instance.GetDedicatedColumnsInternal(id, Commons.Enums.Trilean.True);
                foreach (DedicatedColumn dc in DCs)
                {
                    string type = dc.Type;
                    bool needsAmount = false;
                    if (String.Compare(type, "Decimal", true) == 0)
                        needsAmount = true;

                    bool isExpression = false;
                    if (String.Compare(type, "Expression", true) == 0)
                        isExpression = true;

                    bool requiresAccount = false;
                    if (type == "ItemLink" || type == "AccountLink")
                        requiresAccount = true;

                    bool requiresDoc = false;
                    if (type == "DocLink")
                        requiresDoc = true;

                    bool isAttachment = false;
                    if (type == "Attachment")
                        isAttachment = true;

                    bool hasKindOfLink = requiresAccount || requiresDoc || isAttachment;

                    bool skipType = false;
                    // With a type variant, Decimal keeps only Decimal columns, while !Decimal
                    // drops Decimal and Expression columns; comparisons ignore case.
                    if (!variant.StartsWith(ALL) && variant != EMPTY && variant != NAMES && variant != NAMESND && variant != SUM) //filtrowanie po typie?
                    {
                        bool negate = false;
                        if (variant.StartsWith("!"))
                            negate = true;
                        string requiredType = variant.TrimStart('!');

                        int c = String.Compare(requiredType, type, true);
                        if ((c != 0 && !negate) || (negate && (c == 0 ||
                            (String.Compare(requiredType, "Decimal", true) == 0 & isExpression)
                            )))
                            continue;
                    }

                    // EMPTY swaps the value for null but keeps the label.
                    string column = tableNameToUse + ".[" + dc.Column + "]";
                    if (variant == EMPTY)
                        column = "null";

                    string name = dc.Name.Trim();
                    // A name defined under more than one referenced id gets the id's label
                    // appended. Otherwise, an alias that differs from the id gets the alias
                    // appended.
                    if (duplicatedNames.Contains(name.ToLower()))
                    {
                        name = name + " (" + T.R(DedicatedColumnsDAO.Instance.GetLabelForTableName(id.ToLower())) + ")";
                    }
                    else if (tableNameToUse != id)
                        name = name + " (" + T.R(tableNameToUse)/*tytuł działa dla wszystkich typów (nie tylko Klient)*/ + ")";
                    // Quotes are doubled because the name is emitted inside AS '...'.
                    name = name.Replace("'", "''");
                    
                    if (variant == NAMES || variant == NAMESND)
                    {
                        // NAMES and NAMESND emit the bare qualified column with no alias, and
                        // NAMESND skips Decimal and Expression columns.
                        if (variant == NAMESND && (needsAmount | isExpression)) 
                            continue;
                        query = query.Replace(m.Value, ", " + tableNameToUse + ".[" + dc.Column + "] " + m.Value);                        
                    }
                    else if (variant == SUM)
                    {
                        if (!needsAmount && !isExpression)
                            continue;
                        
                        // SUM keeps only Decimal and Expression columns. It adds SUM(column) plus,
                        // for each multiplier, SUM(column * expr) labelled name*label.
                        query = query.Replace(m.Value, ", SUM(" + column + ") AS '" + name + "' " + m.Value);
                        if (amountPostfix != null && (type == "Decimal" || type == "Expression"))
                        {
                            foreach (AmountPostfix p in amountPostfix)
                            {
                                query = query.Replace(m.Value, ", SUM(" + column + " * " + p.Column + ") AS '" + name + "*" + T.R(p.Label) + "' " + m.Value);
                            }
                        }
                    }
                    else
                    {
                        string column2 = column;
                        if (variant == ALLA)
                        {
                            if (requiresAccount)
                            {
                                // SQL SUBSTRING from position 0 with length charindex returns the
                                // text before {; for example, 'Name{AID:5}' gives 'Name', and a
                                // value without { gives an empty string.
                                column2 = "substring(" + column + ", 0, charindex('{'," + column + "))";
                            }else if(requiresDoc)
                            {
                                // Keeps everything after the second dot, up to 1000 characters;
                                // for example, 'a.b.c' gives 'c'.
                                column2 = @"SUBSTRING(" + column + @", CHARINDEX('.', " + column + @", CHARINDEX('.', " + column + @", 0) + 1  ) + 1, 1000)";
                            }else if(dc.Type =="Bool")
                            {
                                column2 = "CASE WHEN " + column +" = 1 THEN '"+name+"' ELSE NULL END ";
                            }
                        }

                        query = query.Replace(m.Value, ", " + column2 + " AS '" + name + "' " + m.Value);
                        if(isAttachment)
                        {
                            // An attachment gets a second column, its preview, right after the
                            // value column.
                            query = query.Replace(m.Value, ", " + PrepareAttachmentPreview(column, name, isEmptyVariant)+ m.Value);
                        }

                        if (amountPostfix != null)
                        {
                            if (type == "Decimal" || type == "Expression")
                            {
                                foreach (AmountPostfix p in amountPostfix)
                                {
                                    query = query.Replace(m.Value, ", " + column + " * " + p.Column + " AS '" + name + "*" + T.R(p.Label) + "' " + m.Value);
                                    // Each multiplier adds a product column and a ratio column,
                                    // and the ratio is 0 when the dedicated value is 0, so no
                                    // division by zero happens.
                                    query = query.Replace(m.Value, ", CASE WHEN " + column + " = 0 THEN 0 ELSE " + p.Column + " / " + column + " END AS '" + T.R(p.Label) + "/" + name + "' " + m.Value);
                                }
                            }
                        }

                    }
                    if (type == "AccountLink")
                    {
                        // PrepareAdditionalAccountColumns returns an empty string for variants
                        // other than ALL-prefixed ones and EMPTY.
                        query = query.Replace(m.Value, PrepareAdditionalAccountColumns(dc, tableNameToUse, name, variant) + m.Value);
                    }
                }

                // Every insert above used the marker as its anchor, so it is removed only now.
                // Replace acts on each identical occurrence, so a marker repeated verbatim is
                // expanded at every place in one pass.
                query = query.Replace(m.Value, "");
            }
            return query;
        }

        private static string PrepareAdditionalAccountColumns(DedicatedColumn col, string prefix, string label, string variant)
        {

            string res = "";
            // Each entry becomes one output column, labelled with the link's label plus this text,
            // read from dbo.Kontrahent.
            Dictionary<string, string> cols = new Dictionary<string, string>() {
                    { "[Miejscowosc]", T.R("Miejscowość")},
                    { "[KodPocztowy]", T.R("Kod pocztowy") },
                    { "[UlicaLokal]", T.R("Ulica i numer lokalu") },
                    { "[OsobaKontaktowa]", T.R("Osoba kontaktowa") },
                    { "[Telefon]", T.R("Telefon") },
                    { "[Email]", T.R("e-mail") }
                };

            string field = col.Column;
            if (!Commons.Utils.Str.IsEmpty(prefix))
            {
                field = prefix + "."+ col.Column;
            }

            if (variant.StartsWith(ALL)){
                
                foreach (string key in cols.Keys)
                {
                    // The id is the text between {AID: and the last character; for example,
                    // 'Name{AID:42}' has length 12 and charindex 5, giving start 10 and length 2,
                    // so the id is '42'.
                    res +=
                        "CASE WHEN len(" + field + ") - CHARINDEX('{AID:', " + field + ") - 5 >= 0 THEN " +
                        "(SELECT " + key + " FROM dbo.Kontrahent k1 WHERE k1.IDKontrahenta = SUBSTRING(" +
                            field + ", CHARINDEX('{AID:', " + field + ") + 5, len(" + field + ") - CHARINDEX('{AID:', " + field +
                        ") - 5)) ELSE NULL END AS '" + label + " " + cols[key] + "'," + Environment.NewLine;
                }
            }
            else if(variant == EMPTY)
            {
                foreach (string key in cols.Keys)
                {
                    res += "NULL AS '" + label + " " + cols[key] + "',";
                }
            }

            if (!Commons.Utils.Str.IsEmpty(res))
                res = ", " + res;
            // A non-empty result gets a leading comma and loses its trailing comma and newline, so
            // it fits in as further select items.
            return res.TrimEnd(new[] { ',', '\n', '\r' });
        }

        private static string PrepareAttachmentPreview(string column, string name, bool isEmptyVariant)
        {
            if (isEmptyVariant)
                return "null as '" + name + " - " + T.R("podgląd") + "'";
            
            // The SQL text returned by db.R for this script name has @Name and @Column
            // substituted.
            return db.R("DedykowanaKolumna.AttachmentPreviewCode.sql")
                .Replace("@Name", name + " - " + T.R("podgląd"))
                .Replace("@Column", column);            
        }

        private static List<string> FindDuplicatedColumnNames(string query, MatchCollection matches)
        {
            // Names are counted in lower case once per distinct id across all markers. For
            // example, ids A and B that both define Color give color, while two markers for A
            // alone add nothing.
            Dictionary<string, int> counter = new Dictionary<string, int>();
            Commons.DataStructures.Set<string> alreadyVisited = new Commons.DataStructures.Set<string>();
            foreach (Match m in matches)            
            {
                var varSplit = m.Value.Split('_');
                if (varSplit.Length >= 3)
                {
                    string id = varSplit[1].Trim();
                    if (!alreadyVisited.Contains(id)) //żeby nie zliczać dwuktornie kolumn typu Decimal dla AMOUNT
                    {
                        alreadyVisited.Add(id);
                        List<DedicatedColumn> DCs = DedicatedColumnsDAO.Instance.GetDedicatedColumnsInternal(id, Commons.Enums.Trilean.True);
                        foreach (DedicatedColumn dc in DCs)
                        {
                            string nameInLower = dc.Name.ToLower();
                            if (counter.ContainsKey(nameInLower)) {
                                counter[nameInLower]++;
                            }
                            else {
                                counter.Add(nameInLower, 1);
                            }
                        }
                    }
                }
            }

            List<string> res = new List<string>();
            foreach (string key in counter.Keys)
            {
                if (counter[key] > 1) {
                    res.Add(key);
                }
            }

            return res;
        }

        private class AmountPostfix
        {
            /// <summary>
            /// Column is the SQL expression before AS, and Label is the text after it.
            /// </summary>
            public string Column = "";
            public string Label = "";
        }

        private static List<AmountPostfix> PrepareAmountPostfix(string query, string match)
        {
            List<AmountPostfix> res = new List<AmountPostfix>();

            // Parses the first {...} in the match; for example, '{t.Qty AS Qty, t.Price AS Price}'
            // gives two postfixes. The result is null without braces or without any ' AS ', and
            // entries that do not split into exactly two parts are skipped.
            int first = match.IndexOf('{');
            if (first < 0)
                return null;
            int second = match.IndexOf('}');
            if (second < 0)
                return null;
            if (first > second)
                return null;
            // The length reaches the closing brace, and Trim then strips spaces and both braces.
            string substr = match.Substring(first + 1, second - first);

            substr = substr.Trim(new char[] { ' ', '{', '}' });
            if (substr.IndexOf(" AS ", StringComparison.InvariantCultureIgnoreCase) < 0) //sprawdź czy towarzyszy konstrukcja " AS "
                return null;

            var amounts = substr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string amount in amounts)
            {
                // The four spellings cover every letter case of AS.
                var amountVariant = amount.Split(new string[] { " AS ", " as ", " As ", " aS " }, StringSplitOptions.RemoveEmptyEntries);
                if (amountVariant.Length == 2)
                {
                    AmountPostfix postFix = new AmountPostfix();
                    postFix.Column = amountVariant[0].Trim();
                    postFix.Label = amountVariant[1].Trim();
                    res.Add(postFix);
                }
            }

            return res;
        }


    }
}
