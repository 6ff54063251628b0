/*
 * Menu handlers on the main form open the bank disbursement and cash report windows as MDI
 * children, show the MT940 import and about dialogs modally, start the label editor, and run a
 * database repair sequence. The repair handler stops when the connection count query returns more
 * than one. Otherwise it turns on db safe mode, then runs the missing-link repair, the issue-link
 * repair and the optimization in that order. Safe mode and the cursor are reset in a finally
 * block.
 */
using System;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Forms.Reports;
using magazyn.Forms.Utils;

namespace magazyn
{
    
	public partial class frmMain : SelvaRioForm
	{
		private void mnuBankDisbursement_Click(object sender, EventArgs e)
		{
            // The cash documents form opens as an MDI child, with RRM.BankWyda passed to its
            // constructor.
            OtworzFormeMDI(new magazyn.Forms.Documents.Payments.frmCashDocuments(RRM.BankWyda));
		}
        private void mnuCashReport_Click(object sender, EventArgs e)
		{
            OtworzFormeMDI(new magazyn.Forms.Reports.frmCashReport());
        }

        private void mnuImportMt940_Click(object sender, EventArgs e)
        {
            magazyn.Forms.Documents.Orders.frmMt940PaymentsImport frm = new magazyn.Forms.Documents.Orders.frmMt940PaymentsImport();

            // Unlike the MDI windows, the import form is modal and owned by the main form, so the
            // handler waits until it closes.
            frm.ShowDialog(this);
        }

        private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOProgramie frm = new frmOProgramie();
            frm.ShowDialog();

            // Button visibility is recomputed after the about dialog closes, but only when a
            // warehouse is selected; the pre-setup, per-object and post-setup steps run in that
            // order.
            if (Magazyny.AktualnyMagazyn != null)
            {
                this.PreSetupButtonsVisibility();
                WidocznoscKontrolek.UstawDlaObiektu(this);
                this.PostSetupButtonsVisibility();
            }
        }

		private void mnuKontrola_Click(object sender, EventArgs e)
		{
            // The repair runs only when at most one connection is counted; the warning also gets a
            // query name and key column that MsgBoxDgc uses with the message.
            if (db.SqlInt("AktywnaLicencja.IloscPolaczen.sql") > 1)
            {
                MsgBoxDgc.ShowWarning(
                    T.R("Do programu zalogowanych jest więcej niż jeden użytkownik. Przed przystąpieniem do naprawy bazy danych, należy wylogować pozostałych użytkowników."),
                    "AktywnaLicencja.ListaUzytkownikow.sql", "IDAktywnejLicencji"
                );
                return;
            }
            try
            {
                // Safe mode is set before any repair query, and finally clears it even if a step
                // throws.
                db.SafeMode = true;

                this.Cursor = Cursors.WaitCursor;

                // 1) Naprawa brakujących zależności pomiędzy przyjęciami i wydaniami (lifo/fifo)
                string brakujaceZaleznosci = db.SqlString("Naprawa.2.ListaBrakujacychZaleznosci.sql");
                // An empty list means there is nothing to repair, so no question is asked;
                // otherwise the list replaces @1 in the prompt.
                if (brakujaceZaleznosci != "" && MsgBox.ShowQuestion(
                        "Czy naprawić brakujące zależności pomiędzy przyjęciami i wydaniami towarów (zgodnie z lifo/fifo) dla następujących towarów: \r\n @1", new object[] { brakujaceZaleznosci }) == DialogResult.Yes)
                {
                    string doRecznejNaprawy = db.SqlString("Naprawa.2.NaprawaBrakujacychZaleznosci.sql");
                    // The repair query returns the issues it could not fix, so an empty result
                    // means every one was repaired.
                    if (doRecznejNaprawy == "")
                    {
                        MsgBox.ShowInfo("Program pomyślnie naprawił wszystkie problemy.");
                    }
                    else
                    {
                        MsgBox.ShowWarning("Następujące wydania towarów muszą zostać naprawione ręcznie na wymienionych dokumentach (powodują ujemne stany): \r\n @1", new object[] { doRecznejNaprawy });
                    }
                }

                // 2) Naprawa powiązań wydań
                if (!db.SqlNonQuery("Naprawa.FixIssueDifference.sql"))
                {
                    // A failure here only shows a warning with db.LastError, and the sequence
                    // still goes on to optimization.
                    MsgBox.ShowWarning("Błąd podczas naprawiania powiązań wydań: " + db.LastError);
                }

                // 3) Optymalizacja bazy danych
                frmDbOptimization frmdboptim = new frmDbOptimization();
                DialogResult result = frmdboptim.DoRepair();

                // The cursor is reset before the result message; finally resets it again if an
                // exception skips this line.
                this.Cursor = Cursors.Default;

                if (result == DialogResult.OK)
                {
                    MsgBox.ShowInfo("Naprawa bazy danych zakończona pomyślnie.");
                }
                else
                {
                    // When DoRepair returns anything other than OK, frmdboptim.Error fills @1.
                    MsgBox.ShowError("Wystapił nieoczekiwany problem podczas naprawy bazy danych: @1.", new object[] { frmdboptim.Error });
                }
            }
            finally
            {
                db.SafeMode = false;
                this.Cursor = Cursors.Default;
            }
		}

        private void mnuEdytorEtykiet_Click(object sender, EventArgs e)
        {
            try
            {
                magazyn.MIRALIO.UI.Forms.MIRALIOMainForm main = new magazyn.MIRALIO.UI.Forms.MIRALIOMainForm();

                // Nie uzywam ciagu select, bo jest tez inny problem.. query akceptuje tylko proste ciagi selectow, a nie
                // takie ze zmiennymi i innymi takimi..
                string sql = db.R("Szablony.1.TowaryTop10.sql").Replace("@IDMagazynu", Magazyny.AktualnyMagazyn.Id.ToString());
                // The template has @IDMagazynu already replaced as text; if no warehouse is
                // selected, reading Id throws and the catch below reports the error.
                main.Initialize(magazyn.MIRALIO.UI.Dialogs.TemplateType.Towary, db.GetConnection(), sql);
                main.Show();
            }
            catch (Exception x)
            {
                // Any failure while building, initializing or showing the editor is reported with
                // the exception attached.
                MsgBox.ShowErrorT(T.R("Błąd przy uruchomieniu Edytora Etykiet") + ": " + x.Message, x);
            }
        }


	}
}
