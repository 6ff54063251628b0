/*
 * Adds to the frmSearch form a protected delegate type for methods that take no arguments.
 */
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using magazyn.Forms.Base;
using Newtonsoft.Json.Linq;

namespace magazyn.Forms
{
    public partial class frmSearch : SelvaRioForm
    {
        /// <summary>
        /// Protected, so only frmSearch and its subclasses can name this type.
        /// </summary>
        protected delegate void VoidMemberDelegate();
    }
}
