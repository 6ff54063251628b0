/*
 * Edits one line of a purchase invoice on top of the base invoice line editor: value editing is
 * always allowed and PrecisePricesOnSaving returns false. The line is read by its IDInvoiceLine,
 * and the buy price box shows the article's latest purchase price, falling back to the real
 * purchase price. When BlockPriceChangeOnGeneratedDocsZD is set, validation warns about a jump in
 * price and lets the user save anyway. The article list is bound from one of three queries, picked
 * by whether the line is new and by the selected price list.
 */
using System;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.Invoices
{
    public class frmPurchaseInvoiceElementEdit : frmInvoiceElementEdit
    {
        #region change access specifier
        protected override bool AllowEditValues()
        {
            return true;
        }
        protected override bool PrecisePricesOnSaving()
        {
            return false;
        }
        #endregion

        public frmPurchaseInvoiceElementEdit(RRM type, int docID, DateTime date, int elementID)
            : base(type, docID, date, elementID) { }

        public frmPurchaseInvoiceElementEdit(RRM type, int docID, DateTime date)
            : base(type, docID, date) { }

        protected override void ReadDataFromDB()
        {
            // Binds the form to the row whose IDInvoiceLine equals m_elementID.
            MyBinding.Read(this, "IDInvoiceLine = " + m_elementID, false);
        }

        protected override void InitBuyPrice(int itemID)
        {
            lblBuyPrice.Text = T.R("Ostatnia cena zakupu:");
            decimal purchacePrice = ArticlesHelper.Instance.GetArticlePrice(itemID, PriceTypes.LatestPurchasePrice, m_documentDate);
            // -1 from the helper means no latest purchase price was found, so the real purchase
            // price is shown instead, and that value is shown even if it is -1 too.
            if (purchacePrice != -1)
            {
                txtBuyPrice.Value = purchacePrice;
                return;
            }
            txtBuyPrice.Value = ArticlesHelper.Instance.GetArticlePrice(itemID, PriceTypes.RealPurchasePrice, m_documentDate);
        }

/// <summary>
        /// Nadpisuję metodę dla sprawdzenia ceny zakupu.
        /// </summary>
        protected override bool ValidateInput()
        {
            if (!base.ValidateInput())
            {
                return false;
            }

            // The base checks run first, and the price jump check only runs when this setting is
            // on.
            if (Ustawienia.BlockPriceChangeOnGeneratedDocsZD)
            {
                // Traktuję cenę jako dowolną walutę i przeliczam ją na walutę domyślną.
                decimal newNet = PriceNet;
                decimal newGross = PriceGross;
                // Prices on a foreign-currency invoice are converted to the default currency with
                // the invoice's rate, so VerifyPriceChange always gets prices in the default
                // currency.
                if (IsForeignCurrencyInvoice)
                {
                    newNet = CurrencyHelper.Recalculate(PriceNet, m_currencyID, Ustawienia.DefaultCurrency.ID, m_currencyRate);
                    newGross = CurrencyHelper.Recalculate(PriceGross, m_currencyID, Ustawienia.DefaultCurrency.ID, m_currencyRate);
                }

                if (!InvManager.VerifyPriceChange(m_elementID, newNet, newGross))
                {
                    String error = T.R("Uwaga zbyt skokowa zmiana ceny.");
                    MsgBox.CustomButtonData [] cdatas = {
                        MsgBox.CustomButtonData.Button(T.R("OK"),DialogResult.OK),
                        MsgBox.CustomButtonData.Button(T.R("Zapisz mimo to"), DialogResult.Abort) };
                    // The "Zapisz mimo to" button returns Abort, which accepts the price and
                    // passes validation. OK puts the error on the gross price box and blocks the
                    // save.
                    if (DialogResult.Abort == MsgBox.ShowWarningCB(error, cdatas).DialogResult)
                        return true;

                    errorP.SetError(txtPriceGross, error);
                    return false;
                }
            }

            return true;
        }

        protected override void ReloadArticles()
        {
            if (m_isNew)
            {
                lormenexArticles.ClearBind();
                // The price-list query is used only for a new line whose visible price list combo
                // has a PriceListComboItem in preview mode selected.
                if (SupportPriceLists && cmbPriceList.Visible && cmbPriceList.SelectedItem is PriceListComboItem && ((PriceListComboItem)cmbPriceList.SelectedItem).PreviewMode)
                {
                    PriceListComboItem item = (PriceListComboItem)cmbPriceList.SelectedItem;
                    lormenexArticles.BindFromFile("Towar.LORMENEXComboPriceListFV.sql", "IDTowaru", "Nazwa",
                                             new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                                             new SqlParameter("@Lang", T.Language),
                                             new SqlParameter("@Date", m_documentDate),
                                             new SqlParameter("@PriceListID", item.PriceListID)
                        );
                }
                else
                {
                    lormenexArticles.BindFromFile("Towar.LORMENEXComboBibliotekaFVZ.sql", "IDTowaru", "Nazwa",
                                             new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                                             new SqlParameter("@Lang", T.Language),
                                             new SqlParameter("@Date", m_documentDate)
                        );
                }
            }
            else
            {
                // An existing line binds its own query, which takes no @Lang parameter.
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveFVZ.sql", "IDTowaru", "Nazwa",
                                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                                    new SqlParameter("@Date", m_documentDate)
                    );
            }
        }
    }
}
