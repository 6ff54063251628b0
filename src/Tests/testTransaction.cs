/*
 * Runs inserts against a database connection from db. Test performs three inserts of an empty
 * string on one connection. TestParalel starts five threads that each call Run, which does a
 * longer insert inside its own serializable transaction, so the runs overlap on the database.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace magazyn.Tests
{
    public class testTransaction : magazyn.Tests.Base.TestCase
    {
        void InsertText(SqlConnection conn, string x, SqlTransaction tr)
        {
            // The SQL text is looked up from db.R by name, x is bound as @Text, and the statement
            // runs once.
            using (SqlCommand c = new SqlCommand(db.R("Tests.insert.sql"), conn))
            {
                c.Parameters.Add(new SqlParameter("@Text", x));
                c.ExecuteNonQuery();
            }
        }

        public override void Test()
        {
            using (SqlConnection conn = db.GetConnection())
            {
                try
                {
                    this.InsertText(conn, "", null);
                    this.InsertText(conn, "", null);
                    this.InsertText(conn, "", null);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Takes object so it fits the parameterized thread start that TestParalel passes it to.
        /// </summary>
        public void Run(object txt)
        {
            using (SqlConnection conn = db.GetConnection())
            {
                using (SqlTransaction t = conn.BeginTransaction(System.Data.IsolationLevel.Serializable))
                {
                    try
                    {
                        using (SqlCommand c = new SqlCommand(db.R("Tests.longInsert.sql"), conn))
                        {
                            c.Transaction = t;
                            c.Parameters.Add(new SqlParameter("@Text", txt));
                            Console.WriteLine("## Insert for " + txt + " starting...");
                            c.ExecuteNonQuery();
                            Console.WriteLine("## Insert for " + txt + " ended");
                        }
                        t.Commit();
                    }
                    catch (Exception)
                    {
                        // Any failure rolls the transaction back before rethrowing, so a failed
                        // insert is not kept.
                        t.Rollback();
                        throw;
                    }
                }
            }
        }
        public void TestParalel()
        {
            int c = 5;
            Random r = new Random();
            for (int i = 0; i < c; i++)
            {
                System.Threading.Thread t = new System.Threading.Thread(Run);
                // Each thread gets one letter from A to T, because Next(20) yields 0 to 19 added
                // to 'A'. Letters may repeat, and the loop returns without waiting for the
                // threads.
                t.Start("" + (char)((int)('A') + r.Next(20)));
            }
        }
    }
}
