// Stand-in for SQL Server, which cannot be had on these machines: a small TDS server on 127.0.0.1
// that hands every statement on to SQLite through Microsoft.Data.Sqlite. A catalog is the SQLite
// file <data>/<catalog>.db; an empty file is an empty catalog. It speaks what System.Data.SqlClient
// sends: prelogin (no encryption), login, SQL batches and sp_executesql calls.
// Usage: dotnet SqlServer.dll [--port 1433] [--data folder]
using System.Net;
using System.Net.Sockets;

int port = 1433;
string dataFolder = ".";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[i + 1]);
    }
    else if (args[i] == "--data")
    {
        dataFolder = args[i + 1];
    }
}

TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, catalogs in {Path.GetFullPath(dataFolder)}");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new SqlServer.TdsSession(client, dataFolder).Run());
}
