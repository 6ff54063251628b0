// The TCP side of the device stand-ins (stubs/FiscalPrinter, stubs/Scales): a listener on 127.0.0.1 that serves
// each connection on its own thread until the client closes it.
using System.Net;
using System.Net.Sockets;

static class Tcp
{
    public static void Listen(int port, Action<NetworkStream> serve)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => { try { using (client) serve(client.GetStream()); } catch (IOException) { } }) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }
}
