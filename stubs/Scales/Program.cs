// A stand-in for an IT1 weighing terminal on TCP (the program's WeighingMachines Host/Port/LivePort): <RM1> on the
// port answers the gross weight, <SZ1> zeroes it, and the live port pushes the weight as CONT.OUT lines each second.
// The weight on the platform is the number in the weight file (kg), which a test or a user writes:
//     echo 1250 > /tmp/scale-weight
// Usage: Scales <port> <live port> <weight file>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static string file;

    static decimal Weight()
    {
        return File.Exists(file) && decimal.TryParse(File.ReadAllText(file).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal w) ? w : 0m;
    }

    static void Main(string[] args)
    {
        file = args[2];
        Tcp.Listen(int.Parse(args[0]), Commands);
        Tcp.Listen(int.Parse(args[1]), Live);
        Console.WriteLine("IT1 scale stand-in: commands on " + args[0] + ", CONT.OUT on " + args[1] + ", weight in " + file);
        Thread.Sleep(Timeout.Infinite);
    }

    static void Commands(NetworkStream s)
    {
        var buffer = new byte[256];
        int n;
        var text = new StringBuilder();
        while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
        {
            text.Append(Encoding.ASCII.GetString(buffer, 0, n));
            int end = text.ToString().IndexOf('>');
            if (end < 0) continue;
            string cmd = text.ToString(0, end + 1);
            text.Remove(0, end + 1);
            string reply;
            if (cmd == "<RM1>")
            {
                // code, status, date, time, ident, scale, then gross/tare/net (8 each) and the unit
                decimal w = Weight();
                reply = "<00" + "0" + DateTime.Now.ToString("dd.MM.yy") + DateTime.Now.ToString("HH:mm") + "   1" + "1" + "1"
                    + Field(w) + Field(0) + Field(w) + "kg" + "  " + ">\r\n";
            }
            else if (cmd == "<SZ1>")
            {
                File.WriteAllText(file, "0");
                reply = "<00>";
            }
            else
                reply = "<32>";
            byte[] data = Encoding.ASCII.GetBytes(reply);
            s.Write(data, 0, data.Length);
        }
    }

    static string Field(decimal w) => w.ToString("0.0", CultureInfo.InvariantCulture).PadLeft(8);

    static void Live(NetworkStream s)
    {
        while (true)
        {
            string line = "S " + decimal.Round(Weight()).ToString(CultureInfo.InvariantCulture).PadLeft(10) + " kg\r\n";
            byte[] data = Encoding.ASCII.GetBytes(line);
            s.Write(data, 0, data.Length);
            Thread.Sleep(1000);
        }
    }
}
