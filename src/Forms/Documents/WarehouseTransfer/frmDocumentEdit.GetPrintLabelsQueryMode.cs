/*
 * Declares, inside the partial document edit form, a private nested enum of three label-query
 * modes; numbering starts at 1, so SelectedItems is 2 and SelectedItemsQty1 is 3.
 */
using magazyn.Forms.Documents.WarehouseTransfer;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Forms.Utils;
using magazyn.Logika.NumberGenerators.DocumentNumeration;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
    {
		enum GetPrintLabelsQueryMode
		{
			AllItems=1,
			SelectedItems,
			SelectedItemsQty1
		}
	}
}
