// Stand-ins for the two outside programs the menu starts from magazyn.exe's folder, which can't be had here:
// PomocTechniczna-idc6q7gmub.exe (Pomoc > Zdalna pomoc techniczna, the remote-help client) and IntegratorSelvaRio.exe
// (Program > Integrator). Each says what it is, notes its start in <its name>.log beside itself, and ends.
using System;
using System.IO;
using System.Reflection;

static class Program
{
    static void Main()
    {
        string exe = Assembly.GetEntryAssembly().Location;
        string what = Path.GetFileName(exe).StartsWith("Integrator")
            ? "Integrator (stand-in): the outside integration program is not installed on this machine."
            : "Zdalna pomoc techniczna (stand-in): the remote-help client is not installed on this machine.";
        Console.WriteLine(what);
        File.AppendAllText(Path.ChangeExtension(exe, ".log"), DateTime.Now.ToString("s") + " " + what + Environment.NewLine);
    }
}
