/*
 * Saves and restores a window's location and size per user, keyed by the form's Name. GetSettings
 * returns null when no row exists, and SaveSettings only logs a failed write instead of throwing.
 */
using magazyn.Logika.Model;
using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace magazyn.Logika.DAO
{
    public class FormSettingsDAO
    {
        private static FormSettingsDAO m_instance;

        public static FormSettingsDAO Instance
        {
            get
            {
                if(m_instance == null)
                    m_instance = new FormSettingsDAO();

                return m_instance;
            }
        }

        private FormSettingsDAO()
        { }

        public FormSettings GetSettings(System.Windows.Forms.Form form, int userID)
        {
            if(form == null)
                throw new ArgumentNullException("form");

            // Both methods need a non-null form with a non-empty Name, because the Name is the
            // lookup key. An unnamed form throws ArgumentNullException.
            if(string.IsNullOrEmpty(form.Name))
                throw new ArgumentNullException("Form.Name");

            using(var r = new dbReader("FormSettings.Select.sql",
                new SqlParameter("@UserID", userID),
                new SqlParameter("@FormName", form.Name)))
            {
                if(r.Read())
                {
                    // Only the first row is used. Location comes from the LocationX/LocationY
                    // columns and Size from Width/Height.
                    return new FormSettings()
                    {
                        Location = new System.Drawing.Point(r.ColumnInt("LocationX"), r.ColumnInt("LocationY")),
                        Size = new System.Drawing.Size(r.ColumnInt("Width"), r.ColumnInt("Height"))
                    };
                }
            }

            return null;
        }

        public void SaveSettings(System.Windows.Forms.Form form, int userID, FormSettings fs)
        {
            if(form == null)
                throw new ArgumentNullException("form");

            if(string.IsNullOrEmpty(form.Name))
                throw new ArgumentNullException("Form.Name");

            // fs must not be null. A failed save is traced as a warning and no exception reaches
            // the caller.
            if(!db.SqlNonQuery("FormSettings.Save.sql",
                new SqlParameter("@UserID", userID),
                new SqlParameter("@FormName", form.Name),
                new SqlParameter("@LocationX", fs.Location.X),
                new SqlParameter("@LocationY", fs.Location.Y),
                new SqlParameter("@Width", fs.Size.Width),
                new SqlParameter("@Height", fs.Size.Height)))
            {
                Trace.TraceWarning("Nie udało się zapisać ustawień okna " + form.Name + ": " + db.LastError);
            }
        }
    }
}
