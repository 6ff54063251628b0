/*
 * Stores dedicated reports in the DedicatedReports table as XML, one row per report name, through
 * a single shared instance. Save calls Exists first and refuses a duplicate name. GetReports,
 * GetNames and GetReport read rows back and rebuild reports from the Data column. Delete first
 * drops each SQL function listed on the report, then removes the row.
 */
using magazyn;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;

namespace magazyn.Logika.DAO
{
    public class DedicatedReportsDAO
    {
        private static DedicatedReportsDAO m_instance;
        /// <summary>
        /// Created on first access and reused after that; the private constructor leaves this
        /// property as the only way to get an instance.
        /// </summary>
        public static DedicatedReportsDAO Instance
        {
            get
            {
                if(m_instance == null)
                    m_instance = new DedicatedReportsDAO();

                return m_instance;
            }
        }

        private DedicatedReportsDAO()
        { }

        public bool Exists(SelvaRioReport report)
        {
            // Only a result of exactly 1 counts as existing; 0, -1 or any other value returns
            // false.
            var exists = db.SqlInt("DedicatedReports.ExistsWithName.sql", new SqlParameter("@Name", report.Name));

            if(exists == 1)
                return true;
            else
                return false;
        }

        public void Save(SelvaRioReport report)
        {
            // The name check must come before the insert, because the insert itself does no
            // duplicate check here. The menu item parameter is the helper's menu item name for the
            // report with ".Visible" appended.
            if(Exists(report))
            {
                throw new Exception(T.R("Raport o podanej nazwie już istnieje."));
            }

            if(!db.SqlNonQuery("DedicatedReports.Insert.sql", new SqlParameter("@Name", report.Name),
                new SqlParameter("@Data", report.ToXML()),
                new SqlParameter("@MenuItemName", DedicatedReportsHelper.GetMenuItemName(report.Name) + ".Visible")
                ))
                throw new Exception(db.LastError);
        }

        public List<SelvaRioReport> GetReports()
        {
            var list = new List<SelvaRioReport>();

            using(var r = new dbReader("SELECT * FROM [DedicatedReports]"))
            {
                while(r.Read())
                {
                    var rep = SelvaRioReport.FromXML(r.Column("Data"));
                    // The ID comes from the row's IDDedicatedReport column and overwrites whatever
                    // FromXML set.
                    rep.ID = r.ColumnInt("IDDedicatedReport");
                    list.Add(rep);
                }
            }

            return list;
        }

        public List<string> GetNames()
        {
            var names = new List<string>();

            using(var r = new dbReader("SELECT * FROM [DedicatedReports]"))
            {
                while(r.Read())
                {
                    // Reads only the Name column and never deserializes Data, so it does not
                    // depend on the stored XML.
                    names.Add(r.Column("Name"));
                }
            }

            return names;
        }



        public void Delete(SelvaRioReport report)
        {
            // Function drops run before the row delete. A failed drop is only traced as a warning
            // and the loop goes on, while a failed row delete throws. Each drop is built by
            // replacing the text @Fun in the template with the function name.
            if(report.SqlFunctions.Count > 0)
            {
                Trace.TraceInformation("Usuwam funkcje SQL raportu dedykowanego " + report.Name);
                var drfTemplate = db.R("DedicatedReports.DRF_Drop.sql");

                foreach(var fun in report.SqlFunctions)
                {
                    if(!db.SqlNonQueryQ(drfTemplate.Replace("@Fun", fun.Name)))
                        Trace.TraceWarning("Nie udało się usunąć funkcji SQL: " + fun.Name);
                }
            }

            if(!db.SqlNonQuery("DedicatedReports.Delete.sql", new SqlParameter("@ID", report.ID),
                new SqlParameter("@Name", report.Name)))
                throw new Exception(db.LastError);

        }

        public SelvaRioReport GetReport(string name)
        {
            // Null and empty names are both rejected. The message string is passed as the
            // exception's parameter name.
            if(string.IsNullOrEmpty(name))
                throw new ArgumentNullException("dedicated report name is empty");

            using(var r = new dbReader("DedicatedReports.Select.sql", new SqlParameter("@Name", name)))
            {
                // Only the first matching row is read. An empty Data column returns null, the same
                // result as no row at all.
                if(r.Read())
                {
                    var data = r.Column("Data");

                    if(data == "")
                        return null;

                    var report = SelvaRioReport.FromXML(data);
                    report.ID = r.ColumnInt("IDDedicatedReport");
                    return report;
                }
            }

            return null;
        }
    }
}
