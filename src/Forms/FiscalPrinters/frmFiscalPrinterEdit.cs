/*
 * Edits one fiscal printer record. On load it fills the serial-port choices and, for an existing
 * record, reads the saved values through MyBinding and two direct queries; the user then picks a
 * COM or TCP connection and can mark the printer as this computer's point of sale. Every hardware
 * action builds a connection from the current controls in GetConnection and opens a printer
 * through FiscalPrinterFactory inside a using block. Saving runs in this order: validation, a
 * duplicate-name check, a connection test, point-of-sale checks, the database write and a VAT-rate
 * check. m_id is the shared state: -1 means an unsaved printer until a save succeeds and replaces
 * it with the stored id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO.Ports;
using magazyn.Forms.Base;
using magazyn.Logika.FiscalPrinters;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.Helpers;
using magazyn.Logika.Binding;
using magazyn.Commons.Utils;

namespace magazyn.Forms.FiscalPrinters
{
    public partial class frmFiscalPrinterEdit : SelvaRioForm
    {
        /// <summary>
        /// -1 marks a new printer. After the first successful save SavePrinterSettings overwrites
        /// it, so IsNew turns false and later saves update that same record.
        /// </summary>
        private int m_id = -1;
        public int Id { get { return m_id; } set { m_id = value; } }
        private bool IsNew { get { return m_id == -1; } }

        public frmFiscalPrinterEdit()
        {
            InitializeComponent();
            T.Translate(this);
        }

        /// <summary>
        /// The id is stored before the form loads, because frmFiscalPrinterEdit_Load reads it to
        /// choose between defaults and the saved record.
        /// </summary>
        public frmFiscalPrinterEdit(int id)
        {
            m_id = id;
            InitializeComponent();
            T.Translate(this);
        }

        private void frmFiscalPrinterEdit_Load(object sender, EventArgs e)
        {
            // Base printers are rejected before any list is filled. The close is posted with
            // BeginInvoke, so it runs only after this Load handler has returned.
            if (FiscalPrinterManager.Instance.IsBasePrinter(m_id))
            {
                MsgBox.ShowWarning("Nie można edytować ustawień drukarek bazowych.");
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
          

            // Baud rates and data bits are plain ints and are chosen with SelectedItem. Parity,
            // stop bits, handshake and protocol are bound from enums and chosen with SelectedValue
            // cast to int; protocol is given FiscalPrinterProtocols.Unknown as an extra argument.
            cmbBaudRate.Items.AddRange(new Object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 });
            cmbDataBits.Items.AddRange(new Object[] { 5, 6, 7, 8 });
            ComboHelper.BindFromEnum(cmbPairity, typeof(Parity));
            ComboHelper.BindFromEnum(cmbBitStop, typeof(StopBits));
            ComboHelper.BindFromEnum(cmbControl, typeof(Handshake));
            ComboHelper.BindFromEnum(cmbProtocol, typeof(FiscalPrinterProtocols), FiscalPrinterProtocols.Unknown);

            // Only ports reported right now are listed. For an existing record, a saved port name
            // that is not among them is appended, so the stored value can still be selected and
            // saved again.
            cmbCom.Items.AddRange(SerialPort.GetPortNames());
            if (!this.IsNew)
            {
                string savedName = FiscalPrinterManager.Instance.GetComName(m_id);
                if (!String.IsNullOrEmpty(savedName) && !cmbCom.Items.Contains(savedName))
                {
                    cmbCom.Items.Add(savedName);
                }
            }


            if (this.IsNew)
            {
                cmbPairity.SelectedValue = (int)Parity.None;
                cmbDataBits.SelectedItem = 8;
                cmbBitStop.SelectedValue = (int)StopBits.One;
                cmbBaudRate.SelectedItem = 9600;
                cmbControl.SelectedValue = (int)Handshake.None;
                txtComTimeout.Value = 5000;
            }
            else
            {
                // Connection type and the point-of-sale flag are read with separate queries.
                // SqlIntQ returning -1 is treated as a failed query and raised with db.LastError.
                MyBinding.Read(this, "IDFiscalPrinter = " + m_id.ToString());
                var type = db.SqlIntQ("SELECT ConfigType FROM FiscalPrinters WHERE IDFiscalPrinter = @ID", new SqlParameter("@ID", m_id));
                if (type == -1)
                    throw new Exception(db.LastError);
                // Any ConfigType other than TCP, including values this form does not know, selects
                // the COM option.
                if (type == (int)FiscalPrinterConnectionTypes.TCP)
                    rbNetwork.Checked = true;
                else
                    rbCom.Checked = true;
                chkPointOfSale.Checked = db.SqlBoolQ("SELECT IsPointOfSale FROM FiscalPrinters WHERE IDFiscalPrinter = @ID", new SqlParameter("@ID", m_id));
            }
            // Shows the cancel-transaction button only if the saved printer reports an open
            // transaction. Any exception is swallowed, so an unreachable printer still lets the
            // form open, with the button left hidden.
            if (m_id != -1)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    using (var printer = FiscalPrinterFactory.CreatePrinter(m_id))
                    {
                        btnCancelTransaction.Visible = printer.IsTransaction();
                    }
                }
                catch {
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            
            UpdateControls();
        }

        /// <summary>
        /// Enables only the settings group of the chosen connection type, and enables the
        /// point-of-sale name only while its checkbox is ticked. It runs at the end of Load and
        /// from each CheckedChanged handler.
        /// </summary>
        private void UpdateControls()
        {
            grpCom.Enabled = rbCom.Checked;
            grpNetwork.Enabled = rbNetwork.Checked;

            txtPointOfSale.Enabled = chkPointOfSale.Checked;
        }

        private void rbNetwork_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void rbCom_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only after a successful save; on failure it stays open
            // with the user's input intact.
            if (SavePrinterSettings())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Zapisuje ustawienia drukarki w bazie i przy poprawnym zapisie ustawia m_id na id drukarki.
        /// Zwraca true dla poprawnego zapisu, false w przeciwnym wypadku.
        /// </summary>
        private bool SavePrinterSettings()
        {
            // Checks are ordered from cheapest to most costly: control validation, then a database
            // lookup, then talking to the printer. Nothing is written until all of them pass.
            if (!ValidateControls(errorProvider)) 
                return false;
            // The duplicate-name check runs only for new records and only among printers with this
            // machine's ComputerName, so renaming an existing record is not checked here.
            if (this.IsNew && db.SqlIntQ("SELECT COUNT(*) FROM FiscalPrinters WHERE Name = @Name AND [ComputerName] = @ComputerName", new SqlParameter("@Name", txtName.Text.SecureString()), new SqlParameter("@ComputerName", FiscalPrinterManager.Instance.MachineName)) > 0)
            {
                MsgBox.ShowWarning("Drukarka o wskazanej nazwie już istnieje. Proszę wybrać inną nazwę.");
                return false;
            }
            try
            {
                // A failed test aborts the save. TestConnection may also ask about a missing
                // header, and answering No throws, which aborts the save as well.
                TestConnection();
            }
            catch (Exception ex)
            {
                MsgBox.ShowWarning("Brak połączenia z drukarką: @1", ex.Message);
                return false;
            }
            if (chkPointOfSale.Checked)
            {
                // Emptiness is checked on the raw text, but the trimmed name is what gets tested
                // for uniqueness. IsPointOfSaleUnique returns, through printerName, the printer
                // that already holds this computer's point of sale, so the warning can name it.
                if (txtPointOfSale.Text.IsEmpty())
                {
                    MsgBox.ShowWarning("Proszę wprowadzić nazwę punktu kasowego.");
                    return false;
                }
                var posName = txtPointOfSale.Text.Trim();
                if (!FiscalPrinterManager.Instance.IsPointOfSaleNameUnique(posName, m_id))
                {
                    MsgBox.ShowWarning("Punkt kasowy o takiej nazwie już istnieje. Proszę podać inną nazwę.");
                    return false;
                }
                var printerName = "";
                if (!FiscalPrinterManager.Instance.IsPointOfSaleUnique(m_id, ref printerName))
                {
                    MsgBox.ShowWarning("Już istnieje punkt kasowy dla tego komputera na drukarce: @1. Na jednym stanowisku może istnieć tylko jeden punkt kasowy.", printerName);
                    return false;
                }
            }

            try
            {
                // Save receives 0 as the id for a new record and m_id otherwise, plus the
                // ComputerName and IsPointOfSale values, which no control holds. It returns the
                // stored id, or -1 on failure.
                var id = MyBinding.Save(this, "IDFiscalPrinter", this.IsNew ? 0 : m_id, "ComputerName", FiscalPrinterManager.Instance.MachineName.ToSQLString(), "IsPointOfSale", chkPointOfSale.Checked.ToSQLString());
                if (id == -1)
                    return false; // failed to save
                db.ClearContextInfoMap();
                m_id = id;
                // ConfigType is written in a separate UPDATE after the id is known, so it also
                // works for a record that was just inserted.
                var type = FiscalPrinterConnectionTypes.COM;
                if (rbNetwork.Checked)
                    type = FiscalPrinterConnectionTypes.TCP;
                if (!db.SqlNonQueryQ("UPDATE FiscalPrinters SET ConfigType = @Type WHERE IDFiscalPrinter = @ID", new SqlParameter("@Type", type), new SqlParameter("@ID", m_id)))
                    throw new Exception(db.LastError);
                // Runs after m_id is updated, because the printer is opened by its stored id and
                // so reads the settings just saved.
                VerifyVatRatesOnPrinter(m_id);
                return true;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać ustawień drukarki: @1", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Offers to set VAT rates only when every entry in the rate map equals 101m; the first
        /// other value returns at once. An empty map also leads to the question, because the loop
        /// ends without returning.
        /// </summary>
        private void VerifyVatRatesOnPrinter(int id)
        {
            using (var printer = FiscalPrinterFactory.CreatePrinter(id))
            {
                foreach(var item in printer.GetVatRatesMap())
                {
                    if (item.Value != 101m)
                        return;
                }
                if (MsgBox.ShowQuestion("Na wskazanej drukarce brak jest ustawionych stawek VAT. Czy chcesz je ustawić teraz?") == DialogResult.Yes)
                {
                    var form = new frmFiscalVatRates(printer);
                    form.ShowDialog(this);
                }
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Validation comes first so that GetConnection has selections to parse.
            if (!ValidateControls(errorProvider))
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;;
                TestConnection();
                this.Cursor = Cursors.Default;
                MsgBox.ShowInfo("Połączenie OK.");
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Trace.TraceWarning("Błąd połączenia z drukarką: " + ex.Message);
                MsgBox.ShowWarning("Błąd połączenia z drukarką: @1", ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Uses the connection built from the current, possibly unsaved controls, not the stored
        /// record. For Unknown and PosnetOnline it also requires a header: Yes writes the default
        /// header, and No throws, so every caller treats that case as a failed connection.
        /// </summary>
        private void TestConnection()
        {
            var selectedProtocol = (FiscalPrinterProtocols)ComboHelper.GetSelectedValueInt(cmbProtocol);
            using (var printer = FiscalPrinterFactory.CreatePrinter(GetConnection(), true))
            {
                if (!printer.TestConnection())
                    throw new Exception(T.R("Brak połączenia z drukarką"));
                if (selectedProtocol == FiscalPrinterProtocols.Unknown ||
                    selectedProtocol == FiscalPrinterProtocols.PosnetOnline)
                {
                    if (String.IsNullOrEmpty(printer.GetHeader()))
                    {
                        if(MsgBox.ShowQuestion("UWAGA: drukarka nie ma ustawionego nagłówka. Brak nagłówka może uniemożliwić poprawne drukowanie paragonów. Czy chcesz ustawić domyślny nagłówek?") == DialogResult.Yes)
                        {
                            SetUpDefaultHeader(printer);
                        }
                        else
                            throw new Exception(T.R("Brak nagłówka w drukarce fiskalnej."));
                    }
                }
            }
        }

        private void SetUpDefaultHeader(IFiscalPrinter printer)
        {
            printer.SetHeader("&cSelvaRio");
        }

        private void btnComSearch_Click(object sender, EventArgs e)
        {
            // Builds the search order without duplicates. The chosen protocol comes first, then
            // Posnet, Thermal (skipped when Novitus was chosen) and PosnetOnline. For example,
            // Novitus gives Novitus, Posnet, PosnetOnline, while Unknown gives Unknown, Posnet,
            // Thermal, PosnetOnline.
            var preferedProtocol = (FiscalPrinterProtocols)ComboHelper.GetSelectedValueInt(cmbProtocol);
            var protocolsToTest = new List<FiscalPrinterProtocols>();
            protocolsToTest.Add(preferedProtocol);
            if (!protocolsToTest.Contains(FiscalPrinterProtocols.Posnet))
                protocolsToTest.Add(FiscalPrinterProtocols.Posnet);
            if (!protocolsToTest.Contains(FiscalPrinterProtocols.Thermal) && !protocolsToTest.Contains(FiscalPrinterProtocols.Novitus))
                protocolsToTest.Add(FiscalPrinterProtocols.Thermal);
            if (!protocolsToTest.Contains(FiscalPrinterProtocols.PosnetOnline))
                protocolsToTest.Add(FiscalPrinterProtocols.PosnetOnline);

            // Every probe uses these fixed line settings and a short 1000 ms timeout. When a
            // printer is found, the form stores 5000 ms as the working timeout instead.
            var baud = 9600;
            var pairity = Parity.None;
            var dataBits = 8;
            var bitStop = StopBits.One;
            var handshake = Handshake.None;
            var timeout = 1000;
            var portNames = SerialPort.GetPortNames();
            if (portNames == null || portNames.Length == 0)
            {
                MsgBox.ShowWarning("Brak portów COM");
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The protocol loop is outer, so each protocol is tried on every port before the
                // next protocol starts. Any exception from a port is ignored and the search goes
                // on; the first printer that answers fills the controls and ends the search.
                foreach (var proto in protocolsToTest)
                {
                    foreach (var portName in portNames)
                    {
                        try
                        {
                            using (var printer = FiscalPrinterFactory.CreatePrinter(FiscalPrinterManager.Instance.CreateConnection(proto, 
                                    portName, baud, pairity, dataBits, bitStop, handshake, timeout), 
                                    false))
                            {
                                if (printer.TestConnection())
                                {
                                    cmbCom.SelectedItem = portName;
                                    cmbBaudRate.SelectedItem = baud;
                                    cmbPairity.SelectedValue = (int)pairity;
                                    cmbDataBits.SelectedItem = dataBits;
                                    cmbControl.SelectedValue = (int)handshake;
                                    cmbBitStop.SelectedValue = (int)bitStop;
                                    txtComTimeout.Value = 5000;
                                    ComboHelper.SelectItemWithValue(cmbProtocol, (int)proto);
                                    this.Cursor = Cursors.Default;
                                    MsgBox.ShowInfo("Znaleziono drukarkę na porcie @1", portName);
                                    return;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Reached only when no protocol and port pair answered, because a successful probe
            // returns earlier.
            MsgBox.ShowWarning("Nie znaleziono żadnych drukarek.");
        }

        private void btnVatRates_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Tests before saving, and SavePrinterSettings tests once more. Saving is needed
                // because frmFiscalVatRates receives a printer opened by the stored id.
                TestConnection();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Trace.TraceWarning("Brak połączenia z drukarką: " + ex);
                MsgBox.ShowWarning("Brak połączenia z drukarką: @1", ex.Message);
                return;
            }
            if (!SavePrinterSettings())
                return;
            using (var printer = FiscalPrinterFactory.CreatePrinter(m_id))
            {
                var form = new frmFiscalVatRates(printer);
                form.ShowDialog(this);
            }
        }

        private IFPConnection GetConnection()
        {
            var selectedProtocol = (FiscalPrinterProtocols)ComboHelper.GetSelectedValueInt(cmbProtocol);

            if (rbCom.Checked)
            {
                // With COM chosen and no port selected, this throws. Baud rate and data bits are
                // parsed back from the int items through ToString. If neither radio button is
                // checked, the method ends in the final throw.
                if (cmbCom.SelectedItem == null)
                    throw new Exception("No COM port selected.");
                var baud = int.Parse(cmbBaudRate.SelectedItem.ToString());
                var pairity = (Parity)(int)cmbPairity.SelectedValue;
                var dataBits = int.Parse(cmbDataBits.SelectedItem.ToString());
                var bitStop = (StopBits)(int)cmbBitStop.SelectedValue;
                var control = (Handshake)(int)cmbControl.SelectedValue;
                var timeout = txtComTimeout.IntValue;

                return FiscalPrinterManager.Instance.CreateConnection(selectedProtocol, cmbCom.SelectedItem.ToString(), baud, pairity, dataBits, bitStop, control, timeout);
            }
            else if (rbNetwork.Checked)
            {
                return FiscalPrinterManager.Instance.CreateConnection(selectedProtocol, txtHost.Text, txtPort.IntValue);
            }
            throw new Exception("not implemented...");
        }

        private FiscalPrinterProtocols GetSelectedProtocol()
        {
            return (FiscalPrinterProtocols)ComboHelper.GetSelectedValueInt(cmbProtocol);
        }

        private void btnCancelTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancels the transaction on the printer described by the current controls, not
                // necessarily the saved record. Any error is only shown to the user.
                using (var printer = FiscalPrinterFactory.CreatePrinter(GetConnection()))
                {
                    printer.CancelTransaction();
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void chkPointOfSale_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
