using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.UserControls.ButtonPopup;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Assortment;
using magazyn.Logika.Controller.Creation;
using magazyn.Logika.Controller;
using magazyn.Logika.Model;
using magazyn.Logika.Manager.Show;
using magazyn.Logika.Model.Assortment.PriceProvider;
using magazyn.Classes;
using magazyn.Logika.Controller.Default;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedField;
using magazyn.Logika.Controller.Validation;
using magazyn.Logika.EventsArgsClasses;
using magazyn.Logika.Controller.Dropdown;
using magazyn.UserControls.Components;
using magazyn.Logika.Dispatcher;
using magazyn.Logika.Controller.Partial;
using magazyn.UserControls.ConditionalChangeOveride;
using magazyn.Logika.Helpers.DocumentCalculations;
using magazyn.Forms.Base.Inherits;
using magazyn.Logika.Manager;

namespace magazyn.Forms.Documents.DocumentElementEdit
{
    /// <summary>
    /// Base form for editing one element of a document; subclasses may override both ID properties
    /// to react when they are assigned.
    /// </summary>
    public class frmDocumentElementEdit : SelvaRioForm
    {
        /// <summary>
        /// -1 is the value before a document is set; any check for an unset document must compare
        /// against it.
        /// </summary>
        protected Int32 m_documentID = -1;
        /// <summary>
        /// Starts at 0, not -1, so an unset element cannot be told from an element whose ID is 0.
        /// </summary>
        protected Int32 m_elementID;
        public virtual Int32 ElementID
        {
            get { return m_elementID; }
            set { m_elementID = value; }
        }
        public virtual Int32 DocumentID
        {
            get { return m_documentID; }
            set { m_documentID = value; }
        }
    }
}
