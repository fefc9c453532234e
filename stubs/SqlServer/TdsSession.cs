// Part of the SQL Server stand-in (see Program.cs): one client connection, served until the client
// closes it. Statements run on the catalog's SQLite file; [dbo].[X] and dbo.X name its table X.
namespace SqlServer;

using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

public sealed class TdsSession
{
    internal const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DateTimeN = 0x6F, DecimalN = 0x6A, NVarChar = 0xE7;
    private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login = 0x10, Prelogin = 0x12;
    private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    private const ushort SpExecuteSql = 10;

    // Latin1_General_CI_AS
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private static readonly Regex DboPrefix = new(@"(\[dbo\]|\bdbo)\s*\.\s*", RegexOptions.IgnoreCase);
    private static readonly Regex Precision = new(@"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
    private static readonly DateTime BaseDate = new(1900, 1, 1);

    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private readonly string dataFolder;
    private int packetSize = 4096;
    private SqliteConnection? database;

    public TdsSession(TcpClient client, string dataFolder)
    {
        this.client = client;
        this.dataFolder = dataFolder;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                (byte type, byte[] message) = ReadMessage();
                switch (type)
                {
                    case Prelogin: SendPrelogin(); break;
                    case Login: LogIn(message); break;
                    case SqlBatch: Execute(Encoding.Unicode.GetString(message.AsSpan(SkipHeaders(message))), new(), false); break;
                    case Rpc: CallProcedure(message); break;
                    case Attention: SendAttentionDone(); break;
                    default: Send(Failure(0xFD, $"The stand-in does not serve TDS messages of type {type}.")); break;
                }
            }
        }
        catch (Exception e) when (e is IOException or EndOfStreamException or SocketException)
        {
            // The client has gone.
        }
        finally
        {
            database?.Dispose();
            client.Dispose();
        }
    }

    private (byte Type, byte[] Message) ReadMessage()
    {
        MemoryStream message = new();
        byte[] header = new byte[8];
        byte type;
        do
        {
            stream.ReadExactly(header);
            type = header[0];
            byte[] payload = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            stream.ReadExactly(payload);
            message.Write(payload);
        }
        while ((header[1] & 0x01) == 0);
        return (type, message.ToArray());
    }

    /// <summary>
    /// Sends a reply in packets no larger than the agreed packet size.
    /// </summary>
    private void Send(byte[] reply)
    {
        int chunk = packetSize - 8;
        byte packetId = 1;
        for (int offset = 0; offset == 0 || offset < reply.Length; offset += chunk)
        {
            int length = Math.Min(chunk, reply.Length - offset);
            byte[] packet = new byte[length + 8];
            packet[0] = Reply;
            packet[1] = (byte)(offset + length >= reply.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(reply, offset, packet, 8, length);
            stream.Write(packet);
        }
    }

    private void SendAttentionDone()
    {
        using TokenWriter w = new();
        w.Done(0xFD, DoneAttention, 0);
        Send(w.ToArray());
    }

    private void SendPrelogin()
    {
        // Options VERSION, ENCRYPTION (not supported, so no TLS), INSTOPT and MARS, then their data.
        byte[] reply =
        {
            0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
            16, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00,
        };
        Send(reply);
    }

    /// <summary>
    /// The user name and password in the login record are never checked, so any login that names an
    /// existing catalog succeeds, unlike SQL Server, which refuses credentials it does not accept.
    /// </summary>
    private void LogIn(byte[] login)
    {
        string Field(int at) => Encoding.Unicode.GetString(
            login, BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(at)), BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(at + 2)) * 2);

        string catalog = Field(68);
        string path = Path.Combine(dataFolder, catalog + ".db");
        using TokenWriter w = new();
        if (catalog.Length == 0 || !File.Exists(path))
        {
            w.Error(4060, 11, $"Cannot open database \"{catalog}\" requested by the login. The login failed.");
            w.Error(18456, 14, $"Login failed for user '{Field(40)}'.");
            w.Done(0xFD, DoneError, 0);
            Send(w.ToArray());
            return;
        }

        database = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite }.ToString());
        database.Open();
        int requested = BinaryPrimitives.ReadInt32LittleEndian(login.AsSpan(8));
        int agreed = requested == 0 ? packetSize : Math.Clamp(requested, 512, 32767);
        w.EnvChange(1, catalog, string.Empty);
        w.Token(0xE3, t =>
        {
            t.Write((byte)7);
            t.Write((byte)Collation.Length);
            t.Write(Collation);
            t.Write((byte)0);
        });
        w.EnvChange(4, agreed.ToString(), packetSize.ToString());
        w.Token(0xAD, t =>
        {
            t.Write((byte)1);
            t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            t.BVarChar("SQL Server stand-in");
            t.Write(new byte[] { 16, 0, 0, 0 });
        });
        w.Done(0xFD, 0, 0);
        Send(w.ToArray());
        packetSize = agreed;
    }

    private static int SkipHeaders(byte[] message)
    {
        return (int)BinaryPrimitives.ReadUInt32LittleEndian(message);
    }

    /// <summary>
    /// An RPC call; the stand-in serves sp_executesql: the statement, its parameter declarations,
    /// then the parameter values by name.
    /// </summary>
    private void CallProcedure(byte[] message)
    {
        ValueReader r = new(message, SkipHeaders(message));
        ushort nameLength = r.UInt16();
        bool executeSql = nameLength == 0xFFFF
            ? r.UInt16() == SpExecuteSql
            : r.Text(nameLength).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase);
        r.UInt16();
        List<(string Name, object Value)> parameters = new();
        try
        {
            while (!r.AtEnd)
            {
                string name = r.Text(r.Byte());
                r.Byte();
                parameters.Add((name, r.Value()));
            }
        }
        catch (NotSupportedException e)
        {
            Send(Failure(0xFE, e.Message));
            return;
        }

        if (!executeSql || parameters.Count == 0 || parameters[0].Value is not string statement)
        {
            Send(Failure(0xFE, "The stand-in serves only sp_executesql calls."));
            return;
        }

        Execute(statement, parameters.Skip(2).ToList(), true);
    }

    /// <summary>
    /// Statements run as SQLite SQL, so T-SQL that SQLite does not know fails. Every failure is
    /// sent as error 50000 with severity 16, whereas SQL Server reports its own error number for
    /// each failure.
    /// </summary>
    private void Execute(string sql, List<(string Name, object Value)> parameters, bool rpc)
    {
        byte statementDone = rpc ? (byte)0xFF : (byte)0xFD;
        byte lastDone = rpc ? (byte)0xFE : (byte)0xFD;
        using TokenWriter w = new();
        try
        {
            using SqliteCommand command = database!.CreateCommand();
            command.CommandText = DboPrefix.Replace(sql, string.Empty);
            foreach ((string name, object value) in parameters)
            {
                command.Parameters.AddWithValue(name, value);
            }

            int affected;
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0)
                    {
                        continue;
                    }

                    Column[] columns = Enumerable.Range(0, reader.FieldCount).Select(i => Describe(reader, i)).ToArray();
                    w.Columns(columns, Collation);
                    long rows = 0;
                    while (reader.Read())
                    {
                        WriteRow(w, reader, columns);
                        rows++;
                    }

                    w.Done(statementDone, DoneMore | DoneCount, rows);
                }
                while (reader.NextResult());
                reader.Close();
                affected = reader.RecordsAffected;
            }

            w.Done(lastDone, affected >= 0 ? DoneCount : (ushort)0, Math.Max(affected, 0));
            Send(w.ToArray());
        }
        catch (Exception e) when (e is SqliteException or InvalidOperationException or FormatException or OverflowException)
        {
            Send(Failure(lastDone, e.Message));
        }
    }

    private static byte[] Failure(byte doneToken, string message)
    {
        using TokenWriter w = new();
        w.Error(50000, 16, message);
        w.Done(doneToken, DoneError, 0);
        return w.ToArray();
    }

    /// <summary>
    /// The column's type from its declared type, else from the first row's value.
    /// </summary>
    private static Column Describe(SqliteDataReader reader, int i)
    {
        string declared = reader.GetDataTypeName(i).ToUpperInvariant();
        string name = reader.GetName(i);
        if (declared.Contains("BIGINT"))
        {
            return new Column(name, IntN, 8);
        }

        if (declared.Contains("INT"))
        {
            return new Column(name, IntN, 4);
        }

        if (declared.Contains("BIT") || declared.Contains("BOOL"))
        {
            return new Column(name, BitN, 1);
        }

        // Any declared type containing DATE or TIME goes out as the 8-byte DATETIME, unlike SQL
        // Server, which sends date, time and datetime2 columns as their own TDS types.
        if (declared.Contains("DATE") || declared.Contains("TIME"))
        {
            return new Column(name, DateTimeN, 8);
        }

        if (declared.StartsWith("DEC") || declared.StartsWith("NUMERIC"))
        {
            Match size = Precision.Match(declared);
            return new Column(
                name,
                DecimalN,
                17,
                size.Success ? byte.Parse(size.Groups[1].Value) : (byte)18,
                size.Groups[2].Success ? byte.Parse(size.Groups[2].Value) : (byte)0);
        }

        if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB"))
        {
            return new Column(name, FloatN, 8);
        }

        // Every other column goes out as NVARCHAR(MAX) with no declared length, whereas SQL Server
        // describes a char or varchar column with its own type and length.
        return new Column(name, NVarChar, 0);
    }

    private static void WriteRow(TokenWriter w, SqliteDataReader reader, Column[] columns)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < columns.Length; i++)
        {
            Column column = columns[i];
            if (reader.IsDBNull(i))
            {
                if (column.Type == NVarChar)
                {
                    w.Write(ulong.MaxValue);
                }
                else
                {
                    w.Write((byte)0);
                }

                continue;
            }

            if (column.Type != NVarChar)
            {
                w.Write(column.Size);
            }

            switch (column.Type)
            {
                case IntN when column.Size == 8: w.Write(reader.GetInt64(i)); break;
                case IntN: w.Write(reader.GetInt32(i)); break;
                case BitN: w.Write(reader.GetBoolean(i)); break;
                case FloatN: w.Write(reader.GetDouble(i)); break;
                case DateTimeN:
                    DateTime value = reader.GetDateTime(i);
                    w.Write((value.Date - BaseDate).Days);
                    w.Write((uint)Math.Min(Math.Round(value.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond), 300 * 86400 - 1));
                    break;
                case DecimalN:
                    decimal number = Math.Round(reader.GetDecimal(i), column.Scale);
                    byte[] magnitude = new byte[16];
                    new System.Numerics.BigInteger(decimal.Truncate(Math.Abs(number) * (decimal)Math.Pow(10, column.Scale)))
                        .TryWriteBytes(magnitude, out _, isUnsigned: true);
                    w.Write(number >= 0);
                    w.Write(magnitude);
                    break;
                default:
                    // NVARCHAR(MAX): the whole length, one chunk and the terminator.
                    byte[] text = Encoding.Unicode.GetBytes(reader.GetString(i));
                    w.Write((ulong)text.Length);
                    if (text.Length > 0)
                    {
                        w.Write(text.Length);
                        w.Write(text);
                    }

                    w.Write(0);
                    break;
            }
        }
    }
}
