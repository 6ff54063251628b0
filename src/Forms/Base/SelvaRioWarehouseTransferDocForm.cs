/*
 * Lets the user move selected elements of a warehouse transfer document to a new location. The
 * offered locations come from the warehouses the DAO reports as destinations for this document's
 * ID and type. The chosen location ID is then written to each selected element, one DAO call per
 * element.
 */
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Base
{
    public class SelvaRioWarehouseTransferDocForm : SelvaRioDocForm
    {
        /// <summary>
        /// Casts the base form's Dao; if that object is not a DocumentDAO, the cast throws
        /// InvalidCastException.
        /// </summary>
        protected DocumentDAO WtDAO
        {
            get
            {
                return (DocumentDAO)this.Dao;
            }
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK and a value other than -1. In that case
        /// every ID in selectedIDs is updated, and an empty list still returns true. Cancel, or -1
        /// after OK, changes nothing and returns false.
        /// </summary>
        protected virtual bool SetElementsLocation(List<int> selectedIDs)
        {
            frmComboInput frm = new frmComboInput(T.R("Wybór lokalizacji"), T.R("Proszę wybrać lokalizację:"));
            /* Mozliwe miejsca docelowe */
            List<WarehouseLocation> locations = LocationDAO.Instance.GetLocations(WtDAO.GetDestinationWarehouses(this.DocID, this.DocType));
            foreach (WarehouseLocation l in locations)
            {
                frm.AddItem<int>(l.Code, l.ID);
            }
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int targetLocationID = frm.GetSelectedValue<int>();
                // A value of -1 after OK is treated as no choice, so no element is updated.
                if (targetLocationID != -1)
                {
                    foreach (int elementID in selectedIDs)
                    {
                        this.WtDAO.UpdateElementLocationID(elementID, targetLocationID);
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
