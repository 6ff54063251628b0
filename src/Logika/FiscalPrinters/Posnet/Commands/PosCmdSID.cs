/*
 * Identifies the printer with "sid", storing the "nm" and "vr" reply parameters as Name and
 * Version. IsOnline is derived from Name.
 */
using System;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using System.Diagnostics;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    class PosCmdSID : PosBaseCommand
    {
        private string m_version = "";
        private string m_name = "";
                
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public bool IsOnline
        {
            get
            {
                // Lower-cases the name and requires both "posnet" and "online" to appear anywhere
                // in it, so "X Posnet Y ONLINE" gives true. Every read of the property writes a
                // trace line with the result.
                if (m_name == null)
                    return false;

                string name = m_name.ToLower();
                if (name.IndexOf("posnet") != -1 && name.IndexOf("online") != -1)
                {
                    Trace.TraceInformation("Weryfikacja drukarki POSNET ONLINE - POZYTYWNA");
                    return true;
                }

                Trace.TraceInformation("Weryfikacja drukarki POSNET ONLINE - NEGATYWNA");
                return false;
            }
        }

        public PosCmdSID(IFPConnection conn)
            : base(conn, "sid")
        {
           
        }

        protected override void ParsePosResponse(Messages.PosResponse response)
        {
            // If either key is missing, KeyNotFoundException is thrown, and Version keeps its
            // previous value.
            m_name = response.Parameters["nm"];
            m_version = response.Parameters["vr"];
        }
    }
}
