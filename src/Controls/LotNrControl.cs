/*
 * Lets the user edit a lot number either in a searchable drop-down of known values or in a plain
 * text box. The choice is made once in the constructor from Ustawienia.LotNrAsCombo, and the other
 * control is hidden. Text and both binding methods branch on that choice, so they only touch the
 * visible control. CustomBinder returns the control itself, so binding reads and writes go through
 * GetCustomBindingValue and SetCustomBindingValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Binding.Exceptions;

namespace magazyn.Controls
{
    public partial class LotNrControl : UserControl, LMBindable, LMCustomBinder
    {
        /// <summary>
        /// Set only in the constructor, before InitializeComponent, and never changed afterwards.
        /// </summary>
        private bool m_showCombo;

        public string Text
        {
            get
            {
                if (m_showCombo) return cmb.Text;
                else return txt.Text;
            }
            set
            {
                if (m_showCombo) cmb.Text = value;
                else txt.Text = value;
            }
        }

        public bool Mandatory { get; set; }

        public BindingModes BindingMode { get; set; }

        public LMCustomBinder CustomBinder
        {
            get { return this; }
            set { }
        }

        public bool BindIfNotEnabled { get; set; }

        public LotNrControl()
        {
            m_showCombo = Ustawienia.LotNrAsCombo;
            InitializeComponent();
            if (m_showCombo)
            {
                txt.Visible = false;

                // The list is filled and sorted only here, so it holds the values returned when
                // the control was created.
                var vals = LotNrDAO.Instance.GetValues();
                Array.Sort(vals);

                cmb.Items.AddRange(vals);

                cmb.MakeSearchableCombo();
            }
            else
            {
                cmb.Visible = false;
            }
        }

        public object GetCustomBindingValue(Control ctrl)
        {
            string val;
            // In combo mode the value comes from SelectedItem, not from typed text; with no
            // selection it is an empty string.
            if (m_showCombo)
                val = cmb.SelectedItem?.ToString() ?? "";
            else
                val = txt.Text;

            if (Mandatory && String.IsNullOrEmpty(val))
                throw new LMBindingMandatoryException(this);

            return val;
        }

        public void SetCustomBindingValue(Control ctrl, object obj)
        {
            if (m_showCombo)
                cmb.SelectedIndex = cmb.Items.IndexOf(obj?.ToString() ?? "");
            else
                txt.Text = obj?.ToString() ?? "";
        }

        private void LotNrControl_Load(object sender, EventArgs e)
        {
            // Runs on Load, so it replaces any Mandatory value set on the control before it was
            // loaded.
            Mandatory = Ustawienia.RequireLotNr;
        }
    }
}
