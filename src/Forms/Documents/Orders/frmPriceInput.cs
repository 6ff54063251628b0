/*
 * Provides a price-entry dialog built on the shared text-input form that accepts only non-negative
 * decimals. When constructed with gross/net support, it adds Gross and Net radio buttons,
 * preselected from the global prices mode. After the dialog closes, callers read Price and IsNet
 * or IsGross.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using System.Data.Sql;

namespace magazyn.Forms.Documents.Orders
{
    class frmPriceInput : magazyn.Forms.Utils.frmTextInput
    {
        private RadioButton rbNet;
        private RadioButton rbGross;
        private bool m_supportGrossNet;
        public bool IsNet
        {
            get
            {
                // rbNet and rbGross exist only when gross/net support was requested, so this check
                // keeps the getter from reading unset buttons.
                if (m_supportGrossNet)
                {
                    return rbNet.Checked;
                }
                else
                {
                    // Without the buttons, the global prices mode decides.
                    return Ustawienia.PricesMode == PricesModes.Netto;
                }
            }
        }

        public decimal Price
        {
            get
            {
                return (decimal)( Result );
            }
        }

        public bool IsGross
        {
            get
            {
                return !IsNet;
            }
        }

        public frmPriceInput(bool supportGrossNet) : base(
            T.R( "Nowa cena" ), T.R( "Cena" ),
             "0", 15)
        {
            m_supportGrossNet = supportGrossNet;
            TextInputType = TextInputTypes.Decimal;
            MinValue = 0;

            if ( supportGrossNet )
            {
                rbGross = new RadioButton() { Text = T.R( "Brutto" ) };
                rbNet = new RadioButton() { Text = T.R( "Netto" ) };
                // Preselecting from the global mode makes the dialog open on the user's usual
                // price type.
                if ( Ustawienia.PricesMode == PricesModes.Netto )
                {
                    rbNet.Checked = true;
                }
                else
                {
                    rbGross.Checked = true;
                }
                tableLayoutPanel.Controls.Add( rbGross );
                tableLayoutPanel.Controls.Add( rbNet );
                // Grows the form by one radio-button height per added button.
                this.Height += rbNet.Height * 2;
            }

        }

       
    }
}
