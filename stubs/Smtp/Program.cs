// SMTP stand-in: a small mail server for the program's tests and for running it where no mail server can be had.
// It listens on 127.0.0.1 at the port given and takes what System.Net.Mail.SmtpClient sends: EHLO/HELO, AUTH LOGIN
// or PLAIN (any login and password), MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT. Each message received is saved,
// as it came, in <data folder>/<time>-<n>.eml, so what the program sent can be read back. No TLS, no relaying.
//
// Usage: dotnet run --project stubs/Smtp -- <port> <data folder>
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static string DataDir;
    static int Count;

    static async Task<int> Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: Smtp <port> <data folder>");
            return 2;
        }
        DataDir = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(DataDir);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SMTP stand-in listening on 127.0.0.1:{port}, messages in {DataDir}");
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                try { using (client) await Serve(client.GetStream()); }
                catch (Exception ex) when (ex is IOException or SocketException) { }
                catch (Exception ex) { Console.Error.WriteLine("session error: " + ex); }
            });
        }
    }

    static async Task Serve(NetworkStream stream)
    {
        var reader = new StreamReader(stream, Encoding.Latin1);
        var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
        string from = null;
        var to = new List<string>();
        await writer.WriteLineAsync("220 127.0.0.1 ESMTP stand-in ready");
        string line;
        while ((line = await reader.ReadLineAsync()) != null)
        {
            string verb = line.Split(' ')[0].ToUpperInvariant();
            string arg = line.Length > verb.Length ? line.Substring(verb.Length).Trim() : "";
            switch (verb)
            {
                case "EHLO":
                    await writer.WriteLineAsync("250-127.0.0.1 greets " + arg);
                    await writer.WriteLineAsync("250-AUTH LOGIN PLAIN");
                    await writer.WriteLineAsync("250-8BITMIME");
                    await writer.WriteLineAsync("250 SIZE 104857600");
                    break;
                case "HELO": await writer.WriteLineAsync("250 127.0.0.1"); break;
                case "AUTH":
                    {
                        string[] a = arg.Split(' ');
                        string mech = a[0].ToUpperInvariant();
                        if (mech == "LOGIN")
                        {
                            if (a.Length < 2) { await writer.WriteLineAsync("334 VXNlcm5hbWU6"); await reader.ReadLineAsync(); }
                            await writer.WriteLineAsync("334 UGFzc3dvcmQ6");
                            await reader.ReadLineAsync();
                        }
                        else if (mech == "PLAIN")
                        {
                            if (a.Length < 2) { await writer.WriteLineAsync("334 "); await reader.ReadLineAsync(); }
                        }
                        else { await writer.WriteLineAsync("504 Unrecognized authentication type"); break; }
                        await writer.WriteLineAsync("235 2.7.0 Authentication successful");
                        break;
                    }
                case "MAIL": from = Address(arg); to.Clear(); await writer.WriteLineAsync("250 2.1.0 Sender OK"); break;
                case "RCPT":
                    if (from == null) { await writer.WriteLineAsync("503 5.5.1 MAIL first"); break; }
                    to.Add(Address(arg)); await writer.WriteLineAsync("250 2.1.5 Recipient OK"); break;
                case "DATA":
                    {
                        if (to.Count == 0) { await writer.WriteLineAsync("503 5.5.1 RCPT first"); break; }
                        await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                        var message = new StringBuilder();
                        while ((line = await reader.ReadLineAsync()) != null && line != ".")
                            message.Append(line.StartsWith('.') ? line.Substring(1) : line).Append("\r\n");
                        string name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref Count)}.eml";
                        // the envelope as headers a reader may want, then the message as it came (Latin-1 keeps its bytes)
                        string envelope = $"X-Envelope-From: <{from}>\r\nX-Envelope-To: {string.Join(", ", to.Select(t => "<" + t + ">"))}\r\n";
                        string path = Path.Combine(DataDir, name);
                        await File.WriteAllTextAsync(path + ".part", envelope + message, Encoding.Latin1);
                        File.Move(path + ".part", path);   // a reader sees whole messages only
                        Console.WriteLine($"message {name} from {from} to {string.Join(", ", to)}");
                        from = null; to.Clear();
                        await writer.WriteLineAsync("250 2.0.0 OK queued as " + name);
                        break;
                    }
                case "RSET": from = null; to.Clear(); await writer.WriteLineAsync("250 2.0.0 OK"); break;
                case "NOOP": await writer.WriteLineAsync("250 2.0.0 OK"); break;
                case "QUIT": await writer.WriteLineAsync("221 2.0.0 Bye"); return;
                default: await writer.WriteLineAsync("502 5.5.2 Command not recognized"); break;
            }
        }
    }

    /// <summary>The address of "FROM:&lt;a@b&gt; SIZE=…" or "TO:&lt;a@b&gt;".</summary>
    static string Address(string arg)
    {
        int open = arg.IndexOf('<'), close = arg.IndexOf('>');
        return open >= 0 && close > open ? arg.Substring(open + 1, close - open - 1) : arg.Substring(arg.IndexOf(':') + 1).Trim();
    }
}
