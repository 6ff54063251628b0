/*
 * Base for procedures run from the main form; its Execute does nothing and returns true unless
 * overridden.
 */
using System.Windows.Forms;

namespace magazyn.Dedicated.Base
{
	public class DedicatedProcedure
	{
		private frmMain m_frmMain;

		protected frmMain FrmMain
		{
			get { return m_frmMain; }
			set { m_frmMain = value; }
		}

		public DedicatedProcedure(frmMain mainForm)
		{
			m_frmMain = mainForm;
		}

		public virtual bool Execute()
		{
			return true;
		}
	}
}
