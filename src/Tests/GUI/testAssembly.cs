/*
 * Drives the assembly document form through the GUI with FormTester and checks stock afterwards.
 * Raw articles are added from the grid toolbar and the product from the products menu. Each click
 * opens an element edit window, which EditFormOpened or EditFormOpenedSN fills from the shared
 * fields m_id and m_amount, so those fields must be set before every click. In the serial-number
 * variant, SNWindowObserver runs while the OK and save buttons are clicked, and fills the first
 * serial-number window it finds.
 */
using magazyn.Logika.DAO;
using magazyn.Tests.Base;
using System;
using System.Windows.Forms;

namespace magazyn.Tests.GUI
{
    public class testAssembly : GUITestCase
    {
        private FormTester m_kmTester;
        private Forms.Documents.WarehouseTransfer.frmAssembly m_frmAssembly;

        /// <summary>
        /// Article to pick and quantity to type in the next edit window. The callbacks read them,
        /// so each test assigns them just before the matching button click.
        /// </summary>
        private int m_id;
        private int m_amount;

        /// <summary>
        /// Raw A starts at 2 × 4 = 8 and raw B at 6 × 2 = 12, so the assembly takes 20 in raw value
        /// into 3 new product units. At two price places the unit cost rounds to 6.67, and 3 × 6.67
        /// = 20.01. The product's existing unit was priced 0, so it ends with 4 units worth 20.01.
        /// </summary>
        public override void Test()
        {
            Ustawienia.MiejscaCeny = 2;

            int r1 = AddArticle("surowiec A", 2m, 4m, false);
            int r2 = AddArticle("surowiec B", 6m, 2m, false);
            int p = AddArticle("produkt", 1m, 0m, false, true);

            // The new document's ID is added to m_documents right after the form is built, so it
            // is tracked even if a later step fails.
            m_frmAssembly = new Forms.Documents.WarehouseTransfer.frmAssembly(-1, RRM.Kompletacja);
            m_kmTester = new FormTester(m_frmAssembly, true);
            m_documents.Add(new Logika.Model.Documents.DocumentID(m_frmAssembly.Assembly.ID, RRM.Kompletacja));

            //dodaj surowiec1
            m_id = r1;
            m_amount = 2;

            m_kmTester.ButtonClick("gridToolbar.Dodaj", true, EditFormOpened, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            //dodaj surowiec2
            m_id = r2;
            m_amount = 6;

            m_kmTester.ButtonClick("gridToolbar.Dodaj", true, EditFormOpened, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            //dodaj produkt
            m_id = p;
            m_amount = 3;

            // The product goes in through the products grid menu, not the raw-material toolbar.
            m_kmTester.ButtonClick("gtcProducts.mnuDodajProdukt", true, EditFormOpened, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            m_kmTester.ButtonClick("btnSaveAndClose", true);

            CheckAmount(p, 4);
            CheckValue(p, 20.01m);

            CheckAmount(r1, 0);
            CheckAmount(r2, 0);
        }

        /// <summary>
        /// The article is picked by ID and the amount typed before OK is pressed, so the element is
        /// saved with both values set.
        /// </summary>
        private void EditFormOpened(Form frm)
        {
            FormTester tester = new FormTester(frm);

            tester.LORMENEXType("lormenexArticles", m_id, true);
            tester.TextBoxType("txtAmount", m_amount.ToString(), true);

            tester.ButtonClick("btnOK", true);
        }

        /// <summary>
        /// Same as EditFormOpened, but OK is clicked while SNWindowObserver watches for the
        /// serial-number window that this confirmation opens.
        /// </summary>
        private void EditFormOpenedSN(Form frm)
        {
            FormTester tester = new FormTester(frm);

            tester.LORMENEXType("lormenexArticles", m_id, true);
            tester.TextBoxType("txtAmount", m_amount.ToString(), true);

            tester.ButtonClickW("btnOK", true, SNWindowObserver);
        }

        public void TestWithLib()
        {
            Ustawienia.MiejscaCeny = 2;
            int r1 = AddArticle("surowiec A", 2m, 4m, false);
            int r2 = AddArticle("surowiec B", 6m, 2m, false);
            int p = AddArticle("produkt", 1m, 0m, false, true);

            int qty = 2;

            // The library holds r1 and r2 at quantity 2 each, so adding it once takes 2 units of
            // each: r1 goes 2 → 0 and r2 goes 6 → 4. The product then gets 2 × 4 + 2 × 2 = 12 in
            // value over 3 + 1 = 4 units.
            int l = CreateLibrary(new int[] { r1, r2 }, qty);

            Forms.Documents.WarehouseTransfer.frmAssembly frm = new Forms.Documents.WarehouseTransfer.frmAssembly(RRM.Kompletacja);
            m_kmTester = new FormTester(frm, true);
            m_documents.Add(new Logika.Model.Documents.DocumentID(frm.Assembly.ID, RRM.Kompletacja));

            //dodaj biblioteke
            m_id = -l;
            // m_id was set to the negative library ID just above, which is how the library is
            // picked in the same article lookup.
            m_amount = 1;

            m_kmTester.ButtonClick("gridToolbar.Dodaj", true, EditFormOpened, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            //dodaj produkt
            m_id = p;
            m_amount = 3;

            m_kmTester.ButtonClick("gtcProducts.mnuDodajProdukt", true, EditFormOpened, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            m_kmTester.ButtonClick("btnSaveAndClose", true);

            CheckAmount(p, 4);
            CheckValue(p, 12);

            CheckAmount(r1, 0);
            CheckAmount(r2, 4);
        }

        public void TestWithSN()
        {
            Ustawienia.NumerySeryjne = true;

            string sngroup = Guid.NewGuid().ToString();
            string[] p0SN = new string[0];

            // Each raw article gets exactly as many serials as units, and all of them are
            // consumed, so CheckSerials expects an empty list for both.
            int r1 = AddArticle("surowiec A", 2m, 4m, false, new string[] { sngroup + "sn1", sngroup + "sn2" });
            int r2 = AddArticle("surowiec B", 2m, 2m, false, new string[] { sngroup + "sn3", sngroup + "sn4" });
            int p = AddArticle("produkt", 0m, 0m, false, true);
            // The product starts with no stock and has serial numbers switched on, so the assembly
            // must register serials sn5 to sn7 for its 3 units.
            ArticlesDAO.Instance.UpdateUseSerialNumbers(p, true);

            m_frmAssembly = new Forms.Documents.WarehouseTransfer.frmAssembly(RRM.Kompletacja);
            m_kmTester = new FormTester(m_frmAssembly, true);
            m_documents.Add(new Logika.Model.Documents.DocumentID(m_frmAssembly.Assembly.ID, RRM.Kompletacja));

            //dodaj surowiec1
            Serials = new string[] { sngroup + "sn1", sngroup + "sn2" };
            // Serials is reassigned before every add, together with m_id and m_amount.
            m_id = r1;
            m_amount = 2;

            m_kmTester.ButtonClick("gridToolbar.Dodaj", true, EditFormOpenedSN, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            //dodaj surowiec2
            Serials = new string[] { sngroup + "sn3", sngroup + "sn4" };
            m_id = r2;
            m_amount = 2;

            m_kmTester.ButtonClick("gridToolbar.Dodaj", true, EditFormOpenedSN, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            //dodaj produkt
            Serials = new string[] { sngroup + "sn5", sngroup + "sn6", sngroup + "sn7"};
            m_id = p;
            m_amount = 3;

            m_kmTester.ButtonClick("gtcProducts.mnuDodajProdukt", true, EditFormOpenedSN, typeof(Forms.Documents.WarehouseTransfer.frmAssemblyElementEdit));

            // Saving can open one more serial-number window, so the observer is attached here as
            // well.
            m_kmTester.ButtonClickW("btnSaveAndClose", true, SNWindowObserver);

            CheckAmount(p, 3);
            CheckAmount(r1, 0);
            CheckAmount(r2, 0);

            CheckSerials(r1, p0SN);
            CheckSerials(r2, p0SN);
            CheckSerials(p, new string[] { sngroup + "sn5", sngroup + "sn6", sngroup + "sn7" });
        }

        /// <summary>
        /// Polls until the assembly form is disposed or loses its handle. It fills only the first
        /// visible modal PZ or WZ serial window that belongs to another thread, then returns, so
        /// each call handles one window.
        /// </summary>
        private void SNWindowObserver()
        {
            while (!m_frmAssembly.IsDisposed)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
					Form f;
					// Forms can close while OpenForms is being scanned, so a failed read skips
					// that index instead of ending the loop.
					try
					{
						f = Application.OpenForms[i];
					}
					catch
					{
						continue;
					}

					if (f.Visible && !f.IsDisposed)
					{
						if(f is Forms.SerialNumbers.frmSerialNumbersPZ && f.Modal && f.InvokeRequired)
						{
							FillSNPZForm((Forms.SerialNumbers.frmSerialNumbersPZ)f);
							return;
						}
						else if(f is Forms.SerialNumbers.frmSerialNumbersWZ && f.Modal && f.InvokeRequired)
						{
							FillSNWZForm((Forms.SerialNumbers.frmSerialNumbersWZ)f);
							return;
						}
					}
				}

                System.Threading.Thread.Sleep(DELAY);

                // Without a handle the form will never show a serial window, so polling stops
                // instead of spinning.
                if (!m_frmAssembly.IsHandleCreated)
                {
                    return;
                }
            }
        }
    }
}
