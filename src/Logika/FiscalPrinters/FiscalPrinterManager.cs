/*
 * Manages fiscal printer records in the database for the current computer and opens connections to
 * the devices they describe. A single shared instance is created on first access to Instance. Its
 * constructor reads the machine name and runs a one-time database update for that computer, and
 * that name then scopes most of the queries. CreateConnection(int) reads a printer row and picks
 * the serial or TCP overload by ConfigType; those overloads pick a connection class by protocol
 * and open it, and the caller then gets the connection with its printer ID and text encoding set.
 * The other methods are thin queries over FiscalPrinters and the VAT key mappings, and most of
 * them throw with db.LastError when a call reports failure.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

using magazyn.Logika.FiscalPrinters.Commons;
using System.IO.Ports;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Posnet.Connections;
using magazyn.Logika.FiscalPrinters.Posnet.Commands;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using System.Diagnostics;
using magazyn.Logika.Model;
using magazyn.Logika.FiscalPrinters.Novitus.Connections;

namespace magazyn.Logika.FiscalPrinters
{
    internal class FiscalPrinterManager
    {
        #region Fields

        /// <summary>
        /// Assigned only by Instance; if the constructor throws, the field stays null and the next
        /// access tries again.
        /// </summary>
        static FiscalPrinterManager m_instance;
        /// <summary>
        /// Filled by the constructor from the system and used as the ComputerName filter in the
        /// queries below; it can be changed afterwards through MachineName.
        /// </summary>
        string m_machineName;

        #endregion

        #region Interface

        public static FiscalPrinterManager Instance
        {
            get
            {
                // Creation is lazy because the constructor touches the database, so nothing is
                // queried until the first access.
                if (m_instance == null)
                {
                    m_instance = new FiscalPrinterManager();
                }

                return m_instance;
            }
        }

        public string MachineName
        {
            get { return m_machineName; }
            // A new name redirects every machine-scoped query, but the one-time update is not run
            // again for that name.
            set { m_machineName = value; }
        }

        #endregion

        #region Ctor
        private FiscalPrinterManager()
        {
            EnsureFiscalUpdateCommited();
        }
        #endregion

        /// <summary>
        /// Runs the update script at most once per computer because the setting key carries the
        /// machine name. The flag is saved only after the script succeeds, so a failed run is tried
        /// again the next time the manager is constructed.
        /// </summary>
        private void EnsureFiscalUpdateCommited()
        {
            m_machineName = SystemUtils.GetMachineName();
            if (m_machineName == null)
            {
                throw new Exception(T.R("Nie można pobrać nazwy tego komputera. Nazwa komputera jest niezbędna do prawidłowej obsługi drukarek fiskalnych. Prosze ustawić prawidłową nazwę w ustawieniach systemu i spróbować ponownie."));
            }

            string strFiscalUpdate = Str.TrimLength("FSCL_UPDT_" + m_machineName, 50);
            // Defaults to -1 when no default printer was stored; the value reaches the script
            // through SqlUtils.Nullable.
            int defPrinterID = Ustawienia.ReadInt("DefaultFiscalPrinter", -1);

            if (!Ustawienia.ReadBool(strFiscalUpdate, false))
            {
                System.Diagnostics.Trace.TraceInformation("Wykonuję aktualizację FISCAL UPDATE");
                if (!db.SqlNonQuery("FiscalPrinters.FiscalUpdate1.sql",
                    new SqlParameter("@ComputerName", m_machineName),
                    new SqlParameter("@DefaultPrinterID", SqlUtils.Nullable(defPrinterID))))
                {
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się wykonać aktualizacji ustawień obsługi drukarek fiskalnych: @1"), db.LastError));
                }
                System.Diagnostics.Trace.TraceInformation("Aktualizacja FISCAL UPDATE ukończona pomyślnie");
                Ustawienia.ZapiszUstawienie(true, strFiscalUpdate);
            }
        }

        public void Delete(int id)
        {
            // A failed delete surfaces as an exception carrying db.LastError instead of a return
            // value.
            if (!db.SqlNonQuery("FiscalPrinters.Delete.sql",
                new SqlParameter("@ID", id)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Builds an open connection for a stored printer. Only ConfigType 1 (serial) and 4 (TCP)
        /// are handled; a missing row or any other type leaves connection null and ends in
        /// FPConnectionException. Stored integers are cast straight to the protocol, Parity,
        /// StopBits and Handshake enums without range checks.
        /// </summary>
        public IFPConnection CreateConnection(int printerID)
        {
            IFPConnection connection = null;

            //wyszukujemy parametrow polaczenia i w zaleznosci od typu zwracamy odpowiednie IFPConnection
            using (dbReader r = new dbReader("FiscalPrinters.SelectForID.sql",
                new SqlParameter("@ID", printerID)))
            {
                if (r.Read())
                {
                    int configType = r.ColumnInt("ConfigType");

                    switch (configType)
                    {
                        case 1: //comm
                            {
                                //comm
                                string port = r.Column("Com");
                                int baudRate = r.ColumnInt("BaudRate");
                                int pairity = r.ColumnInt("Pairity");
                                int dataBits = r.ColumnInt("DataBits");
                                int stopBits = r.ColumnInt("StopBits");
                                int handshake = r.ColumnInt("Handshake");
                                int timeout = r.ColumnInt("ComTimeout");
                                int protocol = r.ColumnInt("Protocol");

                                connection = CreateConnection((FiscalPrinterProtocols)protocol, port, baudRate, (Parity)pairity, dataBits, (StopBits)stopBits, (Handshake)handshake, timeout);

                                break;
                            }

                        case 4: //tcp
                            {
                                //tcp
                                string host = r.Column("host");
                                int port = r.ColumnInt("port");
                                int protocol = r.ColumnInt("Protocol");

                                connection = CreateConnection((FiscalPrinterProtocols)protocol, host, port);
                                break;
                            }
                    }
                }
            }

            if (connection == null)
            {
                throw new FPConnectionException("Error creating fiscal printer connection.");
            }

            // The overloads have already opened the connection, so the printer ID and encoding are
            // set on an open connection.
            connection.PrinterID = printerID;

            // Posnet connections start with code page 1250, so the configuration query below runs
            // with an encoding already in place. The printer's reported encoding replaces it when
            // the query succeeds, and 1250 is set again when it fails. Every other protocol gets
            // Mazovia encoding without asking the device.
            if (connection.Protocol == FiscalPrinterProtocols.Posnet || connection.Protocol == FiscalPrinterProtocols.PosnetOnline)
            {
                //ta tab nie posnet, tylko windows
                connection.PrinterEncoding = Encoding.GetEncoding(1250);

                //pobieramy kodowanie z drukarki
                PosCmdGetPcConfig getConfigCommand = new PosCmdGetPcConfig(connection);
                if (getConfigCommand.ExecuteSafe())
                {
                    Trace.TraceInformation("Pobrałem kodowanie z drukarki: " + getConfigCommand.Encoding);
                    connection.PrinterEncoding = getConfigCommand.Encoding;
                }
                else
                {
                    Trace.TraceWarning("Nie udało się pobrać kodowania z drukarki. Przyjmuję Windows1250: " + getConfigCommand.LastException.Message);
                    connection.PrinterEncoding = Encoding.GetEncoding(1250);
                }
            }
            else
            {
                connection.PrinterEncoding = new magazyn.Commons.Encodings.MazoviaEncoding();
            }

            return connection;
        }

        /// <summary>
        /// Serial overload. Posnet and PosnetOnline share PosComConnection, whose constructor takes
        /// no protocol, so Protocol is assigned afterwards; the Novitus and Thermal classes receive
        /// it in their constructors. Any other value, Unknown included, throws before anything is
        /// opened, and the returned connection is already open.
        /// </summary>
        public IFPConnection CreateConnection(FiscalPrinterProtocols protocol, string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int timeout)
        {

            IFPConnection connection = null;

            if (protocol == FiscalPrinterProtocols.Posnet || protocol == FiscalPrinterProtocols.PosnetOnline)
            {
                connection = new PosComConnection(port, baudRate, parity, dataBits, stopBits, handshake, timeout);
                connection.Protocol = protocol;
            }
            else if (protocol == FiscalPrinterProtocols.Novitus)
            {
                connection = new NovComConnection(protocol, port, baudRate, parity, dataBits, stopBits, handshake, timeout);
            }
            else if (protocol == FiscalPrinterProtocols.Thermal)
            {
                connection = new ThmComConnection(protocol, port, baudRate, parity, dataBits, stopBits, handshake, timeout);
            }
            else
            {
                throw new Exception("Unsupported protocol: " + protocol);
            }

            connection.Open();

            return connection;
        }

        /// <summary>
        /// TCP overload. Unlike the serial case, Novitus uses the thermal class ThmTcpConnection,
        /// so both protocols share one implementation here. It returns an open connection, or
        /// throws for any other protocol.
        /// </summary>
        public IFPConnection CreateConnection(FiscalPrinterProtocols prot, string host, int port)
        {
            IFPConnection connection = null;
            if (prot == FiscalPrinterProtocols.Posnet || prot == FiscalPrinterProtocols.PosnetOnline)
            {
                connection = new PosTcpConnection(host, port);
                connection.Protocol = prot;
            }
            else if (prot == FiscalPrinterProtocols.Novitus || //odziedziczone po drukarkach termicznych 
                prot == FiscalPrinterProtocols.Thermal)
            {
                connection = new ThmTcpConnection(prot, host, port);
            }
            else
            {
                throw new Exception("Unsupported protocol: " + prot);
            }

            connection.Open();

            return connection;
        }

        /// <summary>
        /// Counts the printers registered for this computer; a result of -1 from db.SqlIntQ is
        /// treated as a query failure.
        /// </summary>
        public int GetPrintersCount()
        {
            int count = db.SqlIntQ("SELECT COUNT(*) FROM FiscalPrinters WHERE [ComputerName] = @ComputerName",
                new SqlParameter("@ComputerName", m_machineName));

            if (count == -1)
            {
                throw new Exception(db.LastError);
            }

            return count;
        }

        internal int FindPrinterByName(string name)
        {

            // Names are matched only among this computer's printers, and TOP 1 picks a single ID
            // if several printers share the name.
            return db.SqlIntQ(@"SELECT TOP 1 IDFiscalPrinter FROM FiscalPrinters WHERE Name = @Name AND ComputerName = @ComputerName",
                new SqlParameter("@Name", name),
                new SqlParameter("@ComputerName", m_machineName));
        }

        /// <summary>
        /// Only a positive result counts, so zero and negative values both give false.
        /// </summary>
        internal bool ExistReceiptsPrintedOnPrinter(int id)
        {
            const string strQuery = "FiscalPrinters.ExistsDocsForPrinter.sql";
            return db.SqlInt(strQuery, new SqlParameter("@ID", id)) > 0;
        }

        internal string GetPrinterName(int id)
        {
            return db.SqlStringQ("SELECT Name FROM dbo.FiscalPrinters WHERE IDFiscalPrinter = @ID",
                new SqlParameter("@ID", id));
        }

        /// <summary>
        /// The key is trimmed the same way SaveFiscalPrinterVatRate trims it, so lookups match
        /// saved mappings regardless of surrounding spaces; key must not be null. A vatID of -1
        /// means there is no mapping and yields null.
        /// </summary>
        internal VatRate GetRateForFiscalPrinterKey(int printerID, string key)
        {
            int vatID = db.SqlInt("FiscalPrinterVatMappings.SelectVatID.sql",
                new SqlParameter("@PrinterID", printerID),
                new SqlParameter("@Key", key.Trim()));

            return vatID == -1 ? null : VatHelper.Instance.GetVatRateDetailed(vatID);
        }

        internal void SaveFiscalPrinterVatRate(int printerID, string key, int vatID)
        {
            if (!db.SqlNonQuery("FiscalPrinterVatMappings.SaveMapping.sql",
                    new SqlParameter("@VatID", vatID),
                    new SqlParameter("@PrinterID", printerID),
                    new SqlParameter("@Key", key.Trim())))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Reverse lookup of the printer's key for a VAT rate. Null and empty results are returned
        /// unchanged, and any other result is trimmed.
        /// </summary>
        internal string GetFiscalPrinterKeyForVatRate(int vatID, int printerID)
        {
            string key = db.SqlString("FiscalPrinterVatMappings.SelectKey.sql",
                new SqlParameter("@VatID", vatID),
                new SqlParameter("@PrinterID", printerID));

            if (!string.IsNullOrEmpty(key))
            {
                key = key.Trim();
            }

            return key;
        }

        /// <summary>
        /// Any value not declared in FiscalPrinterProtocols maps to Unknown instead of becoming an
        /// undefined enum value.
        /// </summary>
        internal FiscalPrinterProtocols GetProtocol(int printerID)
        {
            int iprot = db.SqlIntQ("SELECT Protocol FROM dbo.FiscalPrinters WHERE IDFiscalPrinter = @ID",
                new SqlParameter("@ID", printerID));

            if (Enum.IsDefined(typeof(FiscalPrinterProtocols), iprot))
            {
                return (FiscalPrinterProtocols)iprot;
            }
            else
            {
                return FiscalPrinterProtocols.Unknown;
            }
        }
        
        /// <summary>
        /// Only the Thermal protocol counts, so Novitus printers give false even though their TCP
        /// connection uses the thermal class.
        /// </summary>
        internal bool IsThermal(int printerID)
        {
            return GetProtocol(printerID) == FiscalPrinterProtocols.Thermal;
        }

        internal string GetComName(int printerID)
        {
            return db.SqlStringQ("SELECT [Com] FROM FiscalPrinters WHERE IDFiscalPrinter = @ID",
                new SqlParameter("@ID", printerID));
        }

        /// <summary>
        /// A result of -1 signals a query failure and is passed to ExceptionHelper; only a result
        /// of exactly 1 means the printer exists.
        /// </summary>
        internal bool Exists(int printerID)
        {
            int res = db.SqlInt("FiscalPrinters.Exists.sql", new SqlParameter("@ID", printerID));

            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            return res == 1;
        }

        /// <summary>
        /// Maps a printer ID to the printer usable on this computer. For a base printer it returns
        /// the first child (ParentID equal to the ID) registered on this machine and leaves
        /// computerName empty; for example, base 7 with child 12 here gives 12. For any other
        /// printer it reads the owning computer: a case-insensitive match returns the same ID, and
        /// otherwise it returns -1 with computerName holding the owner's name for the caller to
        /// report.
        /// </summary>
        internal int LocalizeFiscalPrinter(int printerID, out string computerName)
        {
            computerName = "";
            if (IsBasePrinter(printerID))
            {
                return db.SqlIntQ("SELECT TOP 1 [IDFiscalPrinter] FROM [FiscalPrinters] WHERE [ParentID] = @ID AND [ComputerName] = @Name",
                        new SqlParameter("@ID", printerID),
                        new SqlParameter("@Name", m_machineName));
            }
            else
            {
                computerName = db.SqlStringQ("SELECT ComputerName FROM [FiscalPrinters] WHERE [IDFiscalPrinter] = @ID",
                    new SqlParameter("@ID", printerID));

                if (string.Compare(computerName, m_machineName, true) == 0)
                {
                    //drukarka lokalna do komputera. nie lokalizujemy.
                    return printerID;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Testuje czy dany point of sale jest baza.
        /// </summary>
        /// <param name="printerID">Testowany point of sale</param>
        /// <returns></returns>
        internal bool IsBasePrinter(int printerID)
        {
            // Only a result of 1 means base, and -1 is handed to ExceptionHelper as a failure.
            int res = db.SqlInt("FiscalPrinters.IsBasePrinter.sql", new SqlParameter("@ID", printerID));

            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            return res == 1;
        }

        /// <summary>
        /// An active point of sale, meaning any ID other than -1 from PointOfSaleManager, wins over
        /// the IsDefault flag stored for this computer.
        /// </summary>
        internal int GetDefaultFiscalPrinterID()
        {
            int printerID = PointOfSaleManager.Instance.ActivePointOfSaleID;
            if (printerID != -1) { return printerID; }

            return db.SqlIntQ("SELECT TOP 1 [IDFiscalPrinter] FROM [dbo].[FiscalPrinters] WHERE [ComputerName] = @ComputerName AND IsDefault = 1",
                new SqlParameter("@ComputerName", m_machineName));
        }

        /// <summary>
        /// The WHERE clause touches only the chosen row and the rows of this computer that are
        /// still flagged as default. For example, with printers 3 (default) and 5 on this machine,
        /// saving 5 sets 5 to 1 and 3 to 0. The chosen row is updated even if it belongs to another
        /// computer.
        /// </summary>
        internal void SaveDefaultFiscalPrinterID(int printerID)
        {
            // Sets the flag on this printer and clears it on this computer's other printers.
            if (!db.SqlNonQueryQ("UPDATE [dbo].[FiscalPrinters] SET IsDefault = CASE WHEN [IDFiscalPrinter] = @ID THEN 1 ELSE 0 END WHERE [IDFiscalPrinter] = @ID OR ([ComputerName] = @ComputerName AND IsDefault = 1)",
                new SqlParameter("@ID", printerID),
                new SqlParameter("@ComputerName", m_machineName)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Only a result of 1 means unique; the script receives this computer's name together with
        /// the ID and the name.
        /// </summary>
        internal bool IsPointOfSaleNameUnique(string name, int id)
        {
            int res = db.SqlInt("FiscalPrinters.IsPointOfSaleNameUnique.sql",
                new SqlParameter("@ID", id),
                new SqlParameter("@ComputerName", m_machineName),
                new SqlParameter("@Name", name));

            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            return res == 1;
        }

        /// <summary>
        /// An empty script result means unique and leaves printerName as the caller passed it. Any
        /// other result is copied into printerName and reported as not unique.
        /// </summary>
        internal bool IsPointOfSaleUnique(int printerID, ref string printerName)
        {
            string printerNameVal = db.SqlString("FiscalPrinters.IsPointOfSaleUnique.sql",
                new SqlParameter("@ID", printerID),
                new SqlParameter("@ComputerName", m_machineName));

            if (printerNameVal == "")
            {
                return true;
            }

            printerName = printerNameVal;

            return false;
        }

        /// <summary>
        /// Reads every row for this machine but keeps only the IDs. The list is filled before the
        /// reader is disposed, so it stays valid after return.
        /// </summary>
        internal IEnumerable<int> GetPrintersForCurrentMachine()
        {
            List<int> printers = new List<int>();

            using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT * FROM FiscalPrinters WHERE [ComputerName] = @Name"
                , new SqlParameter("@Name", Instance.MachineName)))
            {

                while (reader.Read())
                {
                    printers.Add(reader.ColumnInt("IDFiscalPrinter"));

                }
            }

            return printers;
        }
    }
}
