// Stand-in for Microsoft SQL Server used to run ImpWycBank here: command line, catalogs, listener.
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace SqlServerStandIn;

/// <summary>The server: its login, its data folder (one SQLite file per catalog) and what SERVERPROPERTY answers.</summary>
public class Server
{
    public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) stand-in on SQLite";
    /// <summary>
    /// The stub knows one login with one password, where SQL Server keeps a set of logins.
    /// </summary>
    public string DataDir, Login = "sa", Password = "", DefaultCatalog = "master";
    public readonly string HostName = Dns.GetHostName();

    /// <summary>The file of a catalog: an existing one whatever its case, else where a new one goes.</summary>
    public string CatalogPath(string name) =>
        Directory.EnumerateFiles(DataDir, "*.db").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase))
        ?? Path.Combine(DataDir, name + ".db");

    public string CatalogName(string name) => Path.GetFileNameWithoutExtension(CatalogPath(name));

    /// <summary>
    /// SERVERPROPERTY on SQL Server reports the installed build, edition and collation; this stub
    /// always answers the fixed values below and gives null for any other name.
    /// </summary>
    public object Property(string name) => name.ToLowerInvariant() switch
    {
        "machinename" or "servername" or "computernamephysicalnetbios" => HostName,
        "productversion" => "15.0.2000.5", "productlevel" => "RTM", "edition" => "Stand-in Edition (64-bit)", "engineedition" => 2L,
        "collation" => "SQL_Latin1_General_CP1_CI_AS", "instancename" => null, "isintegratedsecurityonly" => 0L, _ => null
    };

    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServerStandIn <port> <datafolder> [--login NAME --password PASS] [--db NAME=script.sql ...]");
            return 2;
        }
        var server = new Server { DataDir = Path.GetFullPath(args[1]) };
        Directory.CreateDirectory(server.DataDir);
        var scripts = new List<(string, string)>();
        for (int i = 2; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--login": server.Login = args[i + 1]; break;
                case "--password": server.Password = args[i + 1]; break;
                case "--db": var kv = args[i + 1].Split('=', 2); scripts.Add((kv[0], kv.Length > 1 ? kv[1] : null)); break;
                default: Console.Error.WriteLine($"unknown option {args[i]}"); return 2;
            }
        foreach (var (name, script) in scripts)
        {
            string path = Path.Combine(server.DataDir, name + ".db");
            if (scripts.First(x => x.Item1 == name).Item2 == script)          // fresh at its first --db; later ones add to it
                foreach (var f in new[] { path, path + "-journal", path + "-wal", path + "-shm" }) File.Delete(f);
            using var s = new Session(server, server.Login, name);
            if (script == null) continue;
            foreach (var e in s.Batch(File.ReadAllText(script)).OfType<ErrorOut>())
            {
                Console.Error.WriteLine($"{script}: line {e.Line}: error {e.Number}: {e.Message}");
                return 1;
            }
        }
        if (scripts.Count > 0) server.DefaultCatalog = scripts[0].Item1;
        var listener = new TcpListener(IPAddress.Loopback, port);
        using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, _ => listener.Stop());
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");   // port 0: a free one
        Console.Out.Flush();
        for (ushort spid = 51; ; spid = (ushort)(spid == 32000 ? 51 : spid + 1))
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); } catch (SocketException) { return 0; }
            var conn = new TdsConnection(client, server, spid);
            new Thread(conn.Run) { IsBackground = true, Name = "spid " + spid }.Start();
        }
    }
}
