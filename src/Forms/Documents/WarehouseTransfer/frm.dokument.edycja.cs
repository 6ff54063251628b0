using magazyn.Forms.Documents.WarehouseTransfer;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Misc;
using magazyn.Logika.Model;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.Reporting;
using magazyn.Logika.Utils;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Forms.Filters;
using magazyn.Forms.Utils;
using magazyn.Logika.BusinessObjects.Documents;
using magazyn.Logika.BusinessObjects.Pricing.FromOutside;
using magazyn.Logika.Reporting.XmlDefs;
using magazyn.Logika.Model.WorkingSite;
using magazyn.Logika.Model.Pricing;
using magazyn.Logika.Model.Documents.CallOffOrder;
using magazyn.Logika.Permissions;
using magazyn.Logika.Permissions.Expressions;
using magazyn.Logika.DAO.Documents.RK;
using magazyn.Logika.Model.Documents.WF;
using magazyn.Logika.Costing.Operations.Documents.WH;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.SimpleMRPGeneration;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
    {
		/// <summary>
		/// Selects which document lines a label print covers. AllItems starts at 1, so the default
		/// value 0 is not a valid mode and an unset value cannot be mistaken for a real one.
		/// </summary>
		enum GetPrintLabelsQueryMode
		{
			AllItems=1,
			SelectedItems,
			/// <summary>
			/// Like SelectedItems, but the name marks it as printing each selected line with
			/// quantity 1 instead of the line's own quantity.
			/// </summary>
			SelectedItemsQty1
		}
	}
}
