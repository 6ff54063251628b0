/*
 * Static helpers that report facts about the local machine: its name, the Windows edition,
 * physical memory, free disk space and whether a server name points here. Each method wraps one
 * platform source (Environment, the registry, VisualBasic ComputerInfo, DriveInfo, DNS). Most of
 * them turn a failure into a trace message plus a fallback value (null, "", -1 or false) instead
 * of throwing. The methods share no state and can be called in any order.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Information about this computer: its name, the Windows edition, memory, free disk space.
    /// </summary>
    public class SystemUtils
    {
        /// <summary>
        /// Nazwa tego komputera; null, gdy nie da się jej odczytać.
        /// </summary>
        public static string GetMachineName()
        {
            try
            {
                return Environment.MachineName;
            }
            catch (InvalidOperationException ex)
            {
                Trace.TraceError("Nie udało się odczytać nazwy komputera: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Handlowa nazwa systemu Windows (np. "Windows 10 Pro") z rejestru; "" gdy jej brak.
        /// </summary>
        public static string GenerateWindowsName()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    if (key == null)
                        return "";

                    // A missing or non-string ProductName gives "". The final Trim drops the
                    // leading space left when only CSDVersion or the build is appended. For
                    // example, "Windows 10 Pro" with build "19045" becomes "Windows 10 Pro (build
                    // 19045)".
                    string name = key.GetValue("ProductName") as string ?? "";
                    string csd = key.GetValue("CSDVersion") as string;
                    if (!String.IsNullOrEmpty(csd))
                        name += " " + csd;
                    string build = key.GetValue("CurrentBuild") as string;
                    if (!String.IsNullOrEmpty(build))
                        name += " (build " + build + ")";

                    return name.Trim();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się odczytać nazwy systemu: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Pamięć fizyczna w GB.
        /// </summary>
        public static decimal GetRamSizeInGB()
        {
            ulong bytes = new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
            // The division is done in decimal, so the fraction is kept: 8589934592 bytes gives 8,
            // and 1610612736 bytes gives 1.5.
            return bytes / 1024m / 1024m / 1024m;
        }

        /// <summary>
        /// Wolne miejsce (w bajtach) na dysku, z którego uruchomiono program; -1 przy błędzie.
        /// </summary>
        public static long GetTotalFreeSpaceForCurrentDisk()
        {
            try
            {
                // Takes the root of the program's folder, for example "C:\" for C:\App\, so the
                // result is the free space of that whole drive.
                string root = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory);
                return new DriveInfo(root).TotalFreeSpace;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się odczytać wolnego miejsca na dysku: " + ex.Message);
                // -1 marks the failure, because a real free-space value is never negative.
                return -1;
            }
        }

        /// <summary>
        /// Czy nazwa serwera (np. "KOMPUTER\SQLEXPRESS", "(local)", ".", "127.0.0.1") wskazuje ten
        /// komputer. Nazwa instancji po '\' i port po ',' są pomijane.
        /// </summary>
        public static bool IsHostNameLocal(string serverName)
        {
            // A null or empty name counts as local, with no parsing or DNS lookup.
            if (String.IsNullOrEmpty(serverName))
                return true;

            // Reduces the name to the bare host. The instance is cut before the port, so
            // "HOST\INST,1433" loses both at once, and "tcp:HOST,1433" becomes "HOST".
            string host = serverName.Trim();
            int ix = host.IndexOf('\\');
            if (ix >= 0)
                host = host.Substring(0, ix);
            ix = host.IndexOf(',');
            if (ix >= 0)
                host = host.Substring(0, ix);
            if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                host = host.Substring(4);

            // An empty host, left for example by "\SQLEXPRESS", and the usual local aliases are
            // accepted without DNS.
            if (host == "" || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase)
                || host.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                return true;

            if (host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;

            try
            {
                // As a last step, both names are resolved. The method returns true if any server
                // address is loopback or equals one of this machine's addresses. A lookup failure
                // is only traced, and the name then counts as remote.
                IPAddress[] hostAddresses = Dns.GetHostAddresses(host);
                IPAddress[] localAddresses = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress hostAddress in hostAddresses)
                {
                    if (IPAddress.IsLoopback(hostAddress))
                        return true;
                    foreach (IPAddress localAddress in localAddresses)
                    {
                        if (hostAddress.Equals(localAddress))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się rozwiązać nazwy " + host + ": " + ex.Message);
            }

            return false;
        }
    }
}
