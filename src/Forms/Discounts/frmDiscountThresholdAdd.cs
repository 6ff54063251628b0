/*
 * Edits one discount threshold in a modal dialog: a quantity floor, an optional ceiling, and a
 * discount given as a percent, a fixed amount or a new price. The constructor records the discount
 * and threshold IDs. Load fetches a stored threshold through the DAO when the ID is not -1 and
 * copies it into the controls. Save copies the controls back, validates, saves and closes with OK,
 * after which ThresholdID returns the saved ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using magazyn.Logika.Model.Discounts;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Discounts
{
    public partial class frmDiscountThresholdAdd : Form
    {
        DiscountDAO m_dao = DiscountDAO.Instance;
        /// <summary>
        /// Working copy shared by all handlers; a Ceil of -1 stands for no upper limit and an ID of
        /// -1 for a threshold not yet saved.
        /// </summary>
        DiscountThreshold m_threshold;

        /// <summary>
        /// After a successful save this holds the ID returned by SaveThreshold, so the caller can
        /// select the new row.
        /// </summary>
        public int ThresholdID
        {
            get
            {
                return m_threshold.ID;
            }
        }

        public frmDiscountThresholdAdd( int discountID, int thresholdID )
        {
            m_threshold = new DiscountThreshold();

            m_threshold.DiscountID = discountID;
            m_threshold.ID = thresholdID;

            InitializeComponent();

            T.Translate( this );

            // Set after InitializeComponent so these replace the designer's limits, such as the
            // 1000000000 maximum on numValue; assigning a Value above a control's Maximum throws,
            // so FillControls depends on these limits.
            numPrice.Maximum = numValue.Maximum = 
                numCeil.Maximum = numFloor.Maximum = decimal.MaxValue;

            numPrice.DecimalPlaces = Ustawienia.MiejscaCeny;
            numFloor.DecimalPlaces =
                numCeil.DecimalPlaces = Ustawienia.MiejscaIlosci;
            numPercent.DecimalPlaces = 2;
            numValue.DecimalPlaces = Ustawienia.MiejscaCeny;
        }

        private void frmDiscountThresholdAdd_Load( object sender, EventArgs e )
        {
            try
            {
                // A new threshold (ID -1) keeps the object built in the constructor; otherwise
                // that object is replaced wholesale by the loaded one.
                if( m_threshold.ID != -1 )
                {
                    m_threshold = m_dao.LoadThreshold( m_threshold.ID );
                }

                FillControls();                
            }
            catch( Exception ex )
            {
                // Any failure, including the unsupported-type exception from FillControls or a
                // value outside a control's range, cancels and closes the dialog.
                MsgBox.ShowError(ex, "Nie udało się załadować danych dotyczących zaznaczonego progu: @1", 
                    new String[] { ex.Message });

                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Shared by all three radio buttons, so only the amount box of the chosen discount type
        /// can be edited; it also runs when FillControls checks a button.
        /// </summary>
        private void grpValueRadioButton_CheckedChanged( object sender, EventArgs e )
        {
            numPrice.Enabled = rbPrice.Checked;
            numPercent.Enabled = rbPercent.Checked;
            numValue.Enabled = rbValue.Checked;
        }

        private void chkNoLimit_CheckedChanged( object sender, EventArgs e )
        {
            numCeil.Enabled = !chkNoLimit.Checked;
        }

        private void btnSave_Click( object sender, EventArgs e )
        {
            try
            {
                // The object is filled before validating, so a rejected attempt leaves it holding
                // the control values while the dialog stays open for correction.
                FillDataObject();

                if( ValidateDataObject() == false )
                {
                    return;
                }

                // The returned ID is kept so that ThresholdID reports it, also for a threshold
                // that was new.
                m_threshold.ID = m_dao.SaveThreshold( m_threshold );

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch( Exception ex )
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać progu: @1", new string[] { ex.Message } );
            }
        }

        bool ValidateDataObject()
        {
            // A ceiling of -1 means unbounded and skips this check; otherwise it must be strictly
            // above the floor, so floor 10 with ceiling 10 is rejected.
            if( m_threshold.Ceil != -1 && m_threshold.Ceil <= m_threshold.Floor )
            {
                string txt = T.R( "Wartość progu górnego powinna być większa niż wartość progu dolnego." );
                errorProvider.SetError( numCeil, txt );
                MsgBox.ShowWarningT(txt);

                return false;
            }

            KeyValuePair<decimal, decimal> conflictedRange;

            // Asks the DAO whether another range conflicts with this one; if so, the conflicting
            // range comes back as a lower/upper pair and is shown half-open, with an upper bound
            // of decimal.MaxValue displayed as infinity.
            if( m_dao.FindConflictedRange( m_threshold, m_threshold.GetRange(), out conflictedRange ) )
            {
                string txt = String.Format(T.R( "Dla aktualnego rabatu istnieje przedział progowy [{0}, {1}) który jest w konflikcie z aktualnie podanym."),
                    conflictedRange.Key.ToString( Fmt.FormatIlosci() ),
                    ( conflictedRange.Value == decimal.MaxValue ) ? T.R( "<nieskończoność>" ) 
                        : conflictedRange.Value.ToString( Fmt.FormatIlosci() ) );

                errorProvider.SetError( numCeil, txt );
                errorProvider.SetError( numFloor, txt );
                MsgBox.ShowWarningT(txt);

                return false;
            }
            
            return true;        
        }

        private void FillControls()
        {
            if( m_threshold.ValueType == DiscountValueTypes.Percent )
            {
                rbPercent.Checked = true;
                numPercent.Value = m_threshold.Value;
            }
            else if( m_threshold.ValueType == DiscountValueTypes.Value )
            {
                rbValue.Checked = true;
                numValue.Value = m_threshold.Value;
            }
            else if( m_threshold.ValueType == DiscountValueTypes.Price )
            {
                rbPrice.Checked = true;
                numPrice.Value = m_threshold.Value;
            }
            else
            {
                throw new Exception( "Unsupported Discount Value Type: " + m_threshold.ValueType.ToString() );
            }

            // An unbounded ceiling only ticks the check box, which disables numCeil through its
            // handler; the -1 is never written into numCeil.
            chkNoLimit.Checked = ( m_threshold.Ceil == -1 );
            if( m_threshold.Ceil != -1 )
            {
                numCeil.Value = m_threshold.Ceil;
            }

            numFloor.Value = m_threshold.Floor;
            numValue.Value = m_threshold.Value;
        }

        private void FillDataObject()
        {
            // If no radio button is checked, ValueType and Value keep what they had.
            if( rbPercent.Checked )
            {
                m_threshold.ValueType = DiscountValueTypes.Percent;
                m_threshold.Value = numPercent.Value;
            }
            else if( rbPrice.Checked )
            {
                m_threshold.ValueType = DiscountValueTypes.Price;
                m_threshold.Value = numPrice.Value;
            }
            else if( rbValue.Checked )
            {
                m_threshold.ValueType = DiscountValueTypes.Value;
                m_threshold.Value = numValue.Value;
            }

            m_threshold.Floor = numFloor.Value;

            // The no-limit box wins over any number still in numCeil and stores the -1 sentinel.
            if( chkNoLimit.Checked )
            {
                m_threshold.Ceil = -1;
            }
            else
            {
                m_threshold.Ceil = numCeil.Value;
            }
        }
    }
}
