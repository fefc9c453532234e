// Part of the SQL Server stand-in (see Program.cs): writing the TDS tokens of a reply and reading the
// parameter values of an RPC call.
namespace SqlServer;

using System.Buffers.Binary;
using System.Numerics;
using System.Text;

internal record Column(string Name, byte Type, byte Size, byte Precision = 0, byte Scale = 0);

internal sealed class TokenWriter : BinaryWriter
{
    public TokenWriter()
        : base(new MemoryStream())
    {
    }

    public byte[] ToArray()
    {
        Flush();
        return ((MemoryStream)BaseStream).ToArray();
    }

    public void BVarChar(string text)
    {
        Write((byte)text.Length);
        Write(Encoding.Unicode.GetBytes(text));
    }

    /// <summary>
    /// A token whose body is preceded by its length.
    /// </summary>
    public void Token(byte token, Action<TokenWriter> body)
    {
        using TokenWriter inner = new();
        body(inner);
        byte[] bytes = inner.ToArray();
        Write(token);
        Write((ushort)bytes.Length);
        Write(bytes);
    }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Token(0xE3, t =>
        {
            t.Write(type);
            t.BVarChar(newValue);
            t.BVarChar(oldValue);
        });
    }

    public void Error(int number, byte severity, string message)
    {
        Token(0xAA, t =>
        {
            t.Write(number);
            t.Write((byte)1);
            t.Write(severity);
            t.Write((ushort)message.Length);
            t.Write(Encoding.Unicode.GetBytes(message));
            t.BVarChar("SqlServer");
            t.BVarChar(string.Empty);
            // The line number is always 1, unlike SQL Server, which gives the line of the batch
            // where the error arose.
            t.Write(1);
        });
    }

    /// <summary>
    /// DONE, DONEPROC or DONEINPROC; one with more to follow ends a result set, so it is a SELECT's.
    /// </summary>
    public void Done(byte token, ushort status, long rows)
    {
        Write(token);
        Write(status);
        Write((ushort)((status & 0x01) != 0 ? 0xC1 : 0));
        Write(rows);
    }

    public void Columns(Column[] columns, byte[] collation)
    {
        Write((byte)0x81);
        Write((ushort)columns.Length);
        foreach (Column column in columns)
        {
            Write(0u);
            // Every column is described with user type 0 and flags 0x0001, nullable, unlike SQL
            // Server, which clears that flag for NOT NULL columns and marks identity and computed
            // ones.
            Write((ushort)0x0001);
            Write(column.Type);
            if (column.Type == TdsSession.NVarChar)
            {
                Write(ushort.MaxValue);
                Write(collation);
            }
            else
            {
                Write(column.Size);
            }

            if (column.Type == TdsSession.DecimalN)
            {
                Write(column.Precision);
                Write(column.Scale);
            }

            BVarChar(column.Name);
        }
    }
}

internal sealed class ValueReader
{
    private static readonly DateTime BaseDate = new(1900, 1, 1);
    private readonly byte[] data;
    private int position;

    public ValueReader(byte[] data, int position)
    {
        this.data = data;
        this.position = position;
    }

    public bool AtEnd => position >= data.Length;

    public byte Byte() => data[position++];

    public ushort UInt16() => BinaryPrimitives.ReadUInt16LittleEndian(Take(2));

    public string Text(int characters) => Encoding.Unicode.GetString(Take(characters * 2));

    /// <summary>
    /// A value with its type info: int, bit, float, datetime, decimal, (n)(var)char and binary.
    /// </summary>
    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case TdsSession.IntN or TdsSession.BitN or TdsSession.FloatN or TdsSession.DateTimeN:
            {
                Byte();
                int length = Byte();
                if (length == 0)
                {
                    return DBNull.Value;
                }

                ReadOnlySpan<byte> v = Take(length);
                return type switch
                {
                    TdsSession.BitN => v[0] != 0,
                    TdsSession.IntN when length == 8 => BinaryPrimitives.ReadInt64LittleEndian(v),
                    TdsSession.IntN => length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(v) : length == 2 ? BinaryPrimitives.ReadInt16LittleEndian(v) : v[0],
                    TdsSession.FloatN => length == 4 ? BinaryPrimitives.ReadSingleLittleEndian(v) : BinaryPrimitives.ReadDoubleLittleEndian(v),
                    _ when length == 4 => BaseDate.AddDays(BinaryPrimitives.ReadUInt16LittleEndian(v)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(v[2..])),
                    _ => BaseDate.AddDays(BinaryPrimitives.ReadInt32LittleEndian(v))
                        .AddTicks((long)Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(v[4..]) * (double)TimeSpan.TicksPerSecond / 300)),
                };
            }

            case TdsSession.DecimalN or 0x6C:
            {
                Byte();
                Byte();
                byte scale = Byte();
                int length = Byte();
                if (length == 0)
                {
                    return DBNull.Value;
                }

                bool positive = Byte() == 1;
                decimal number = (decimal)new BigInteger(Take(length - 1), isUnsigned: true) / (decimal)Math.Pow(10, scale);
                return positive ? number : -number;
            }

            case TdsSession.NVarChar or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD:
            {
                bool isText = type is not (0xA5 or 0xAD);
                ushort maxLength = UInt16();
                if (isText)
                {
                    Take(5);
                }

                byte[]? bytes = maxLength == ushort.MaxValue ? PartlyLengthPrefixed() : Sized();
                if (bytes == null)
                {
                    return DBNull.Value;
                }

                return type is TdsSession.NVarChar or 0xEF ? Encoding.Unicode.GetString(bytes) : isText ? Encoding.Latin1.GetString(bytes) : bytes;
            }

            default:
                // Types outside this list, such as uniqueidentifier or datetime2, are refused
                // here, though SQL Server accepts them as parameters.
                throw new NotSupportedException($"The stand-in does not take parameters of TDS type 0x{type:X2}.");
        }
    }

    private ReadOnlySpan<byte> Take(int count)
    {
        ReadOnlySpan<byte> span = data.AsSpan(position, count);
        position += count;
        return span;
    }

    private byte[]? Sized()
    {
        ushort length = UInt16();
        return length == ushort.MaxValue ? null : Take(length).ToArray();
    }

    private byte[]? PartlyLengthPrefixed()
    {
        if (BinaryPrimitives.ReadUInt64LittleEndian(Take(8)) == ulong.MaxValue)
        {
            return null;
        }

        MemoryStream bytes = new();
        for (int chunk; (chunk = (int)BinaryPrimitives.ReadUInt32LittleEndian(Take(4))) > 0;)
        {
            bytes.Write(Take(chunk));
        }

        return bytes.ToArray();
    }
}
