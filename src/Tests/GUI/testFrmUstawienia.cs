/*
 * Opens the settings form, ticks the serial-number checkbox and confirms it with the OK button
 * named bntOK.
 */
using magazyn.Tests.Base;
using System;
using System.Windows.Forms;

namespace magazyn.Tests.GUI
{
    public class testFrmUstawienia : TestCase
    {
        private FormTester t;
        
        public override void Test()
        {
            t = new FormTester(new frmUstawienia(false), true);
            t.CheckBoxCheck("chkSerialNumbers", true, true);
            t.ButtonClick("bntOK", true);

        }

        private void frm_Load(object sender, EventArgs e)
        {
            t.CheckBoxCheck("chkSerialNumbers", true, true);
            t.ButtonClick("bntOK", true);
        }

    }
}
