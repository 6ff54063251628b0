/*
 * A toolbar button bound to a DynamicGridCtrl. On each click it collects the grid's selected row
 * IDs and raises its own Click event with them, after the inherited click handling has run. The
 * first ID, which must be int or long, becomes the single selected ID; when nothing is selected
 * the ID is -1. Any error is traced and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.GridToolbar.UI
{
    public class GridToolStripButton : ToolStripButton
    {
        /// <summary>
        /// This Click hides the inherited ToolStripButton.Click. Handlers on the inherited event
        /// still run through base.OnClick, but with plain EventArgs.
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> Click;

        /// <summary>
        /// May be null, or not bound; in both cases an empty ID list is passed on.
        /// </summary>
        private DynamicGridCtrl m_dynamicGrid;
        public DynamicGridCtrl DynamicGrid
        {
            get { return m_dynamicGrid; }
            set { m_dynamicGrid = value; }
        }

        public GridToolStripButton()
            : base()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            try
            {
                Trace.TraceInformation("GridToolStripButton.Click - wołam rodzica...");
                base.OnClick(e);
                if (Click != null)
                {
                    Trace.TraceInformation("Pobieram listę zaznaczonych wierszy...");
                    // Stays -1 when there is no selection, the grid is unbound, or the first ID is
                    // DBNull.
                    long selectedRowID = -1;
                    List<object> selectedRowsIDs = new List<object>();
                    if (m_dynamicGrid != null && m_dynamicGrid.IsBinded)
                    {
                        selectedRowsIDs = m_dynamicGrid.GetSelectedRowsIDs();
                    }
                    else
                    {
                        Trace.TraceInformation("DGC niezbindowany...");
                    }
                    // Only the first selected ID is converted; the full list is passed on
                    // unchanged.
                    if (selectedRowsIDs != null && selectedRowsIDs.Count > 0 && !(selectedRowsIDs[0] is DBNull))
                    {
                        if (selectedRowsIDs[0] is int)
                        {
                            selectedRowID = (int)selectedRowsIDs[0];
                        }
                        else if (selectedRowsIDs[0] is long)
                        {
                            selectedRowID = (long)selectedRowsIDs[0];
                        }
                        else
                        {
                            // Any other key type, such as a string, stops the click with an
                            // exception that is traced and rethrown below.
                            throw new Exception("GridToolStripButton.Click: ID is not 'int' or 'long' (" + selectedRowsIDs[0] + ")!");
                        }
                    }
                    Trace.TraceInformation("Wołam słuchające handlery...");
                    Click(this, new GridToolbarEventArgs(selectedRowID, selectedRowsIDs));
                }
                else
                {
                    Trace.TraceInformation("Uchwyt Click jest pusty.");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas wywołania GridToolStripButton.OnClick: " + ex);
                throw;
            }
        }

        /// <summary>
        /// Wywołuje OnClick, jeśli przycisk jest Enabled
        /// </summary>
        public void FireClick()
        {
            if (!Enabled) return;
            OnClick(new EventArgs());
        }
    }
}
