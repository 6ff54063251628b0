using System;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.Forms.Documents.WeightDocuments;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Weight tickets ("Kwit wagowy"): a line added through the ticket's line editor
    /// (frmWeightDocElementEdit, saved by its OK logic without showing it) and read back the way the
    /// editor loads an existing line; the ticket's net weight from dbo.CalculateWeightNet.
    /// </summary>
    [Collection("Database")]
    public class WeightDocumentTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public WeightDocumentTests(DatabaseFixture database)
        {
            Session.Open();
        }

        static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        // Kwity wagowe › Dodaj, a scale chosen: its own unit beside the live weight
        [Fact]
        public void TicketShowsTheScalesUnitBesideTheLiveWeight()
        {
            string unit = Session.Unique("kg");
            int scale = db.SqlIntQ("INSERT INTO dbo.WeighingMachines (Name, Host, Port, LivePort, Factor, IDUnit) VALUES (@Name, '127.0.0.1', @Port, @Port + 1, 1, @Unit); SELECT CAST(SCOPE_IDENTITY() AS int)",
                db.Par("@Name", Session.Unique("Waga")), db.Par("@Port", int.Parse(Environment.GetEnvironmentVariable("MAGAZYN_SCALES_PORT") ?? "4001")),
                db.Par("@Unit", UnitOfMeasureDAO.Instance.GetOrCreate(unit)));
            using (var form = new frmWeightDocEdit(-1))
            {
                form.Show();
                Control<ComboBox>(form, "cmbWeighingMachine").SelectedValue = scale;
                string shown = Control<Label>(form, "lblScalesUnit").Text;
                // as the window's closing does: the scale's live reading stops (its thread would call the disposed window)
                object scales = form.GetType().GetField("m_scales", Any).GetValue(form);
                form.GetType().GetMethod("frmWeightDocEdit_FormClosed", Any).Invoke(form, new object[] { form, null });
                // its last reading, waiting on the window, is let through until the thread ends (else the run can't exit)
                for (int i = 0; i < 50 && (bool)scales.GetType().GetField("m_liveThreadRunning", Any).GetValue(scales); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal(unit, shown);
            }
        }

        [Fact]
        public void WeighedLineGivesTheTicketItsNetWeight()
        {
            int item = Session.Item("KW");
            WeightDocDAO dao = (WeightDocDAO)DocumentDAOFactory.CreateDAO(RRM.KwitWagowy);
            int docID = dao.CreateDocument(RRM.KwitWagowy, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // a loaded vehicle comes in (receive): the ticket editor keeps its gross weight as the last weighing
            db.SqlNonQueryQ("UPDATE [dbo].[WeightDocuments] SET [WeightGross] = 12000 WHERE [IDWeightDocument] = @ID", db.Par("@ID", docID));
            dao.SetLastWeighing(docID, 12000m);

            int lineID;
            using (var frm = new frmWeightDocElementEdit(docID, -1, -1))
            {
                Control<LMTextBox>(frm, "txtPreviousWeight").Value = dao.GetLastWeight(docID);
                Control<HintTextBoxNS.HintTextBox>(frm, "lormenexArticles").SelectedID = item;
                // the vehicle weighed again after unloading the item
                Control<LMTextBox>(frm, "txtCurrentWeight").Value = 7500m;
                frm.GetType().GetField("m_lastWeighing", Any).SetValue(frm, 7500m);
                frm.GetType().GetMethod("btnOK_Click", Any).Invoke(frm, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                lineID = db.SqlIntQ("SELECT MAX([IDWeightDocumentLine]) FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocument] = @ID", db.Par("@ID", docID));
            }

            Assert.Equal(4500m, dao.CalculateWeightNet(docID));
            Assert.Equal(7500m, dao.GetLastWeight(docID));
            using (var frm = new frmWeightDocElementEdit(docID, lineID, -1))
            {
                MyBinding.Read(frm, "IDWeightDocumentLine=" + lineID);
                Assert.Equal(4500m, Control<LMTextBox>(frm, "txtWeight").DecValue);
                Assert.Equal(item, Control<HintTextBoxNS.HintTextBox>(frm, "lormenexArticles").SelectedID);
            }
        }
    }
}
