/*
 * Imports product-material pairs from spreadsheet rows through the shared import form, which uses
 * the ProduktyZSurowcami template and calls ImportRow with each row's mapped cells. Each accepted
 * row finds or creates the product and the material in the current warehouse, and ensures the
 * product has a material library. It then adds the material with its amount to that library unless
 * the same element already exists.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using System.Collections.Generic;

namespace magazyn.Forms.Articles
{
    public class frmImportProductsWithMaterials : magazyn.Forms.Import.frmImportBase
    {
        public frmImportProductsWithMaterials()
            : base(SzablonyImportu.ProduktyZSurowcami())
        {
            BtnOpenText = T.R("1. Wczytaj listę Towarów z pliku Microsoft Excel");
            BtnImportText = T.R("3. Import Towarów");
            LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio." +
                " Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
            this.Text = T.R("Import produktów z surowcami");
            this.ShowBtnOptions = false;
        }

        protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
        {
            string prodName = CellValueToString("NazwaProduktu", mapMetaColumnToValue),
                   prodCode = CellValueToString("KodProduktu", mapMetaColumnToValue),
                   prodUnit = CellValueToString("JednostkaProduktu", mapMetaColumnToValue);
            string matName = CellValueToString("NazwaSurowca", mapMetaColumnToValue),
                   matCode = CellValueToString("KodSurowca", mapMetaColumnToValue),
                   matUnit = CellValueToString("JednostkaSurowca", mapMetaColumnToValue);
            decimal matAmount = CellValueToDecimal("Ilosc", mapMetaColumnToValue);

            // Rows are rejected before any lookup. For example, Ilosc 2 with only KodProduktu and
            // NazwaSurowca filled passes, while Ilosc 0 is dropped whatever else is set.
            if (matAmount <= 0) return false; // ignore rows with negative or zero amount
            if (Str.IsEmpty(prodName) && Str.IsEmpty(prodCode)) return false;
            if (Str.IsEmpty(matName) && Str.IsEmpty(matCode)) return false;

            // try to find output item
            int prodID = ArticlesDAO.Instance.FindItemEx(prodName, prodCode, prodUnit,
                Commons.Enums.Trilean.True, Commons.Enums.Trilean.Unset, Magazyny.AktualnyMagazyn.Id);
            if (prodID == -1)
            {
                // An empty unit column falls back to the default unit; otherwise the unit is
                // looked up by name and created if absent.
                int prodUnitID = Str.IsEmpty(prodUnit) ? UnitOfMeasureDAO.Instance.GetDefaultUnitID() :
                    UnitOfMeasureDAO.Instance.GetOrCreate(prodUnit);
                prodID = ArticlesDAO.Instance.AddArticle(prodName,
                    prodCode, prodUnitID, -1, true, Magazyny.AktualnyMagazyn.Id);
            }
            // try to find material
            int matID = ArticlesDAO.Instance.FindItemEx(matName, matCode, matUnit,
                Commons.Enums.Trilean.Unset, Commons.Enums.Trilean.Unset, Magazyny.AktualnyMagazyn.Id);
            if (matID == -1)
            {
                int matUnitID = Str.IsEmpty(matUnit) ? UnitOfMeasureDAO.Instance.GetDefaultUnitID() :
                    UnitOfMeasureDAO.Instance.GetOrCreate(matUnit);
                matID = ArticlesDAO.Instance.AddArticle(matName, matCode, matUnitID, -1, false, Magazyny.AktualnyMagazyn.Id);
            }

            // Try to find material library
            int libraryID = ArticlesDAO.Instance.GetMaterialLibID(prodID);
            if (libraryID == -1)
                libraryID = LibraryDAO.Instance.CreateMaterialLibrary(prodID);
            
            // A -1 left by any lookup or creation ends the row here, so no element is built with
            // an invalid id.
            if (libraryID == -1 || prodID == -1 || matID == -1)
                return false;
            
            // build library element
            Logika.Model.Libraries.LibraryElement element = new Logika.Model.Libraries.LibraryElement()
            {
                LibraryID = libraryID,
                ArticleID = matID,
                Amount = matAmount
            };

            // if it is duplicate - log error and skip
            if (LibraryDAO.Instance.IsDuplicate(element))
            {
                MsgBox.ShowWarning("Wiersz @1: Towar @2 już jest w bibliotece produktu @3. Pomijam wiersz.",
                    rowIndex, matName, prodName);
                return false;
            }
            // save library element
            LibraryDAO.Instance.SaveLibraryElement(element);
            return true;
        }
    }
}
