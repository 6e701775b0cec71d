// SQL Server stand-in, used by the tests and the example in place of SQL Server: a small TDS 7.4
// server on 127.0.0.1 that accepts any login and forwards every request to PostgreSQL, with one
// PostgreSQL connection per client session.
// - RPC Portal.Name with @Params runs SELECT * FROM portal.name("param" => value, ...).
// - sp_executesql and SQL batches run their text after two T-SQL forms are translated:
//   WITH (NOLOCK) is dropped, and IF EXISTS (q) a ELSE b runs q first and then a or b.
// - Transaction manager requests begin, commit and roll back the PostgreSQL transaction.
// Usage: dotnet SqlServerStandIn.dll [port] [PostgreSQL connection string]
// (or SQLSTANDIN_PORT / SQLSTANDIN_PG; defaults 14330 and the local portal database).
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "14330");
string pg = args.Length > 1 ? args[1]
    : Environment.GetEnvironmentVariable("SQLSTANDIN_PG") ?? "Host=127.0.0.1;Port=54329;Username=portal;Database=portal";

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, forwarding to {pg}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client, pg).Run()) { IsBackground = true }.Start();
}

record Param(string Name, object? Value, NpgsqlDbType Type);

/// <summary>
/// One client connection: reads TDS messages, runs them on its PostgreSQL connection and writes
/// the replies.
/// </summary>
sealed class Session(TcpClient client, string pg)
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS
    static readonly Regex NoLock = new(@"\s*WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);
    static readonly Regex IfExists = new(@"^\s*IF\s+EXISTS\s*\(", RegexOptions.IgnoreCase);
    static readonly Regex Else = new(@"\bELSE\b", RegexOptions.IgnoreCase);

    readonly NetworkStream net = client.GetStream();
    readonly NpgsqlConnection db = new(pg);
    NpgsqlTransaction? tx;
    long txId;
    int packetSize = 4096, nextPacketSize = 4096;
    MemoryStream buf = new();
    BinaryWriter w = null!;

    public void Run()
    {
        using (client)
        using (db)
        {
            try
            {
                db.Open();
                while (Receive(out byte type, out byte status, out byte[] data))
                {
                    w = new BinaryWriter(buf = new MemoryStream());
                    if ((status & 0x08) != 0)
                    {
                        Reset();
                    }
                    long start = buf.Length;
                    try
                    {
                        Handle(type, new Reader(data));
                    }
                    catch (Exception e) when (type is 1 or 3 or 14)
                    {
                        Console.Error.WriteLine(e.Message);
                        w.Flush();
                        buf.SetLength(start);
                        buf.Position = start;
                        Error(e is PostgresException p ? p.MessageText : e.Message);
                        // The rows already written for this request are cut from the reply, so
                        // after an error the client gets only the error and a DONE with the error
                        // flag, while SQL Server still sends the result sets a batch produced
                        // before the error.
                        Done(type == 3 ? (byte)0xFE : (byte)0xFD, 0x02, 0);
                    }
                    Send();
                    packetSize = nextPacketSize;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"session ended: {e.Message}");
            }
        }
    }

    void Handle(byte type, Reader r)
    {
        switch (type)
        {
            case 0x12:
                PreLogin();
                break;
            case 0x10:
                Login(r.Data);
                break;
            case 0x01:
                r.SkipHeaders();
                RunSql(r.Str((r.Data.Length - r.Pos) / 2), [], false);
                Done(0xFD, 0, 0);
                break;
            case 0x03:
                Rpc(r);
                break;
            case 0x0E:
                Transaction(r);
                break;
            case 0x06:
                Done(0xFD, 0x20, 0); // attention acknowledged
                break;
        }
    }

    /// <summary>
    /// The reply is the same for every client; the client's pre-login data is never read.
    /// </summary>
    void PreLogin()
    {
        // Options VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, MARS; then their data.
        w.Write(new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
            16, 0, 0x03, 0xE8, 0, 0, 0x02, 0, 0 });
    }

    void Login(byte[] b)
    {
        int requested = BitConverter.ToInt32(b, 8);
        nextPacketSize = requested < 512 ? 4096 : Math.Min(requested, 32767);
        int dbOffset = BitConverter.ToUInt16(b, 68), dbLength = BitConverter.ToUInt16(b, 70);
        // An empty name becomes Portal here, where SQL Server would use the login's default
        // database; either way the name is only echoed back, and every session runs against the
        // one PostgreSQL database.
        string database = dbLength > 0 ? Encoding.Unicode.GetString(b, dbOffset, dbLength * 2) : "Portal";
        Token(0xE3, x => { x.Write((byte)1); BVarChar(x, database); BVarChar(x, "master"); });
        Token(0xE3, x => { x.Write((byte)7); BVarByte(x, Collation); BVarByte(x, []); });
        Token(0xAD, x =>
        {
            x.Write((byte)1);
            x.Write(new byte[] { 0x74, 0, 0, 0x04 });
            BVarChar(x, "Microsoft SQL Server");
            x.Write(new byte[] { 16, 0, 0x03, 0xE8 });
        });
        Token(0xE3, x => { x.Write((byte)4); BVarChar(x, nextPacketSize.ToString()); BVarChar(x, packetSize.ToString()); });
        Done(0xFD, 0, 0);
    }

    /// <summary>
    /// Only begin, commit and rollback requests act; any other transaction manager request gets
    /// just a DONE. A begin inside an open transaction keeps the PostgreSQL transaction and only
    /// raises the id.
    /// </summary>
    void Transaction(Reader r)
    {
        r.SkipHeaders();
        int kind = r.U16();
        if (kind == 5)
        {
            tx ??= db.BeginTransaction();
            txId++;
            Token(0xE3, x => { x.Write((byte)8); BVarByte(x, BitConverter.GetBytes(txId)); BVarByte(x, []); });
        }
        else if (kind is 7 or 8)
        {
            var t = tx;
            tx = null;
            using (t)
            {
                if (kind == 7)
                {
                    t?.Commit();
                }
                else
                {
                    t?.Rollback();
                }
            }
            // With no open transaction, commit and rollback still report success, where SQL Server
            // answers with an error.
            Token(0xE3, x => { x.Write((byte)(kind == 7 ? 9 : 10)); BVarByte(x, []); BVarByte(x, BitConverter.GetBytes(txId)); });
        }
        Done(0xFD, 0, 0);
    }

    /// <summary>
    /// A packet with the reset-connection flag: the pooled connection starts over, so an open
    /// transaction is rolled back.
    /// </summary>
    void Reset()
    {
        // Only the transaction is dropped; SQL Server's reset also restores session settings and
        // drops temporary objects, which this stub leaves as they are.
        var t = tx;
        tx = null;
        using (t)
        {
            t?.Rollback();
        }
        Token(0xE3, x => { x.Write((byte)18); x.Write((byte)0); x.Write((byte)0); });
    }

    void Rpc(Reader r)
    {
        r.SkipHeaders();
        int nameLength = r.U16();
        // Of the numbered system procedures only sp_executesql is accepted; any other id fails the
        // request, though SQL Server runs them.
        int procId = nameLength == 0xFFFF ? r.U16() : 0;
        string proc = nameLength != 0xFFFF ? r.Str(nameLength)
            : procId == 10 ? "sp_executesql" : throw new NotSupportedException($"ProcID {procId} is not supported");
        r.U16(); // option flags
        var ps = new List<Param>();
        while (r.Pos < r.Data.Length && r.Data[r.Pos] < 0x80)
        {
            string name = r.Str(r.U8());
            r.U8(); // status flags
            var (value, type) = ReadValue(r);
            ps.Add(new Param(name.TrimStart('@'), value, type));
        }

        if (proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // The statement is the first parameter, and the declaration list, the second, is
            // skipped, so each value keeps the type it was sent with instead of the declared one
            // as in SQL Server.
            RunSql((string)ps[0].Value!, ps.Skip(2).ToList(), true);
        }
        else
        {
            // Names are lowercased and quoted, so the PostgreSQL function and its argument names
            // must be lowercase; output parameters are never sent back, unlike SQL Server.
            string function = string.Join(".", proc.Replace("[", "").Replace("]", "").ToLowerInvariant().Split('.').Select(Quote));
            string arguments = string.Join(", ", ps.Select((p, i) => $"{Quote(p.Name.ToLowerInvariant())} => ${i + 1}"));
            using var cmd = new NpgsqlCommand($"SELECT * FROM {function}({arguments})", db);
            foreach (var p in ps)
            {
                cmd.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = p.Type, Value = p.Value ?? DBNull.Value });
            }
            Execute(cmd, true);
        }
        w.Write((byte)0x79); // RETURNSTATUS 0
        w.Write(0);
        Done(0xFE, 0, 0);
    }

    static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    /// <summary>
    /// Runs T-SQL text from a batch or sp_executesql, translating only WITH (NOLOCK) and a leading
    /// IF EXISTS (q) a ELSE b.
    /// </summary>
    void RunSql(string sql, List<Param> ps, bool rpc)
    {
        sql = NoLock.Replace(sql, "");
        var m = IfExists.Match(sql);
        if (m.Success)
        {
            int depth = 1, i = m.Length;
            for (; depth > 0; i++)
            {
                depth += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
            }
            string rest = sql[i..];
            var e = Else.Match(rest);
            using var test = Command($"SELECT EXISTS ({sql[m.Length..(i - 1)]})", ps);
            bool found = (bool)test.ExecuteScalar()!;
            sql = found ? (e.Success ? rest[..e.Index] : rest) : (e.Success ? rest[(e.Index + 4)..] : "");
        }
        if (sql.Trim().Trim(';').Trim().Length > 0)
        {
            using var cmd = Command(sql, ps);
            Execute(cmd, rpc);
        }
    }

    NpgsqlCommand Command(string sql, List<Param> ps)
    {
        var cmd = new NpgsqlCommand(sql, db);
        foreach (var p in ps)
        {
            cmd.Parameters.Add(new NpgsqlParameter(p.Name, p.Type) { Value = p.Value ?? DBNull.Value });
        }
        return cmd;
    }

    /// <summary>
    /// Runs the command and writes each result set with columns (COLMETADATA, ROWs, DONE or
    /// DONEINPROC); a function returning void sends none.
    /// </summary>
    void Execute(NpgsqlCommand cmd, bool rpc)
    {
        using var r = cmd.ExecuteReader();
        do
        {
            if (r.FieldCount == 0 || r.FieldCount == 1 && r.GetDataTypeName(0) == "void")
            {
                continue;
            }
            var kinds = Enumerable.Range(0, r.FieldCount).Select(i => Kind(r, i)).ToArray();
            var rows = new List<object?[]>();
            while (r.Read())
            {
                var row = new object?[kinds.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    object? v = r.IsDBNull(i) ? null : r.GetValue(i);
                    row[i] = kinds[i] == 's' && v != null ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : v;
                }
                rows.Add(row);
            }
            // Per column: the decimal scale that holds every value, or 1 for text beyond 4000 characters.
            var extra = kinds.Select((k, i) => k == 'd' ? rows.Max(x => (int?)((decimal?)x[i])?.Scale) ?? 0
                : k == 's' && rows.Any(x => ((string?)x[i])?.Length > 4000) ? 1 : 0).ToArray();

            // Column metadata follows the values, not declared types: every column is marked
            // nullable, decimals always have precision 38, and text and unrecognized types are
            // nvarchar(4000) or nvarchar(max), where SQL Server reports each column's declared
            // type.
            w.Write((byte)0x81);
            w.Write((ushort)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                w.Write(0u); // user type
                w.Write((ushort)0x0001); // nullable
                TypeInfo(kinds[i], extra[i]);
                BVarChar(w, r.GetName(i));
            }
            foreach (var row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < kinds.Length; i++)
                {
                    Value(kinds[i], extra[i], row[i]);
                }
            }
            Done(rpc ? (byte)0xFF : (byte)0xFD, 0x11, rows.Count);
        }
        while (r.NextResult());
    }

    static char Kind(NpgsqlDataReader r, int i)
    {
        var t = r.GetFieldType(i);
        return t == typeof(int) || t == typeof(short) ? 'i'
            : t == typeof(long) ? 'l'
            : t == typeof(bool) ? 'b'
            : t == typeof(decimal) ? 'd'
            : t == typeof(double) || t == typeof(float) ? 'f'
            : t == typeof(DateTime) ? (r.GetDataTypeName(i).Contains("with time zone") ? 'o' : 't')
            : t == typeof(DateTimeOffset) ? 'o'
            : t == typeof(DateOnly) ? 't'
            : t == typeof(byte[]) ? 'x'
            : 's';
    }

    void TypeInfo(char kind, int extra)
    {
        switch (kind)
        {
            case 'i': w.Write((byte)0x26); w.Write((byte)4); break;
            case 'l': w.Write((byte)0x26); w.Write((byte)8); break;
            case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
            case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
            case 'd': w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)extra); break;
            case 't': w.Write((byte)0x2A); w.Write((byte)7); break;
            case 'o': w.Write((byte)0x2B); w.Write((byte)7); break;
            case 'x': w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
            default: w.Write((byte)0xE7); w.Write((ushort)(extra == 1 ? 0xFFFF : 8000)); w.Write(Collation); break;
        }
    }

    void Value(char kind, int extra, object? v)
    {
        if (v == null)
        {
            if (kind == 'x' || kind == 's' && extra == 1)
            {
                w.Write(ulong.MaxValue); // PLP NULL
            }
            else if (kind == 's')
            {
                w.Write((ushort)0xFFFF);
            }
            else
            {
                w.Write((byte)0);
            }
            return;
        }
        switch (kind)
        {
            case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
            case 'l': w.Write((byte)8); w.Write((long)v); break;
            case 'b': w.Write((byte)1); w.Write((bool)v); break;
            case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
            case 'd': Decimal((decimal)v, extra); break;
            case 't':
                w.Write((byte)8);
                DateTime2(v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : (DateTime)v);
                break;
            case 'o':
                var o = v is DateTimeOffset dto ? dto : new DateTimeOffset(DateTime.SpecifyKind((DateTime)v, DateTimeKind.Utc));
                w.Write((byte)10);
                DateTime2(o.UtcDateTime);
                w.Write((short)o.Offset.TotalMinutes);
                break;
            case 'x': Plp((byte[])v); break;
            default:
                var s = Encoding.Unicode.GetBytes((string)v);
                if (extra == 1)
                {
                    Plp(s);
                }
                else
                {
                    w.Write((ushort)s.Length);
                    w.Write(s);
                }
                break;
        }
    }

    void Decimal(decimal v, int scale)
    {
        int[] bits = decimal.GetBits(v);
        var m = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
        m *= BigInteger.Pow(10, scale - v.Scale);
        var bytes = new byte[16];
        m.TryWriteBytes(bytes, out _, isUnsigned: true);
        w.Write((byte)17);
        w.Write((byte)(v < 0 ? 0 : 1));
        w.Write(bytes);
    }

    // Time as 100 ns units since midnight (5 bytes), then days since 0001-01-01 (3 bytes).
    void DateTime2(DateTime d)
    {
        long time = d.TimeOfDay.Ticks, date = (d.Date - DateTime.MinValue).Days;
        for (int i = 0; i < 5; i++)
        {
            w.Write((byte)(time >> (8 * i)));
        }
        for (int i = 0; i < 3; i++)
        {
            w.Write((byte)(date >> (8 * i)));
        }
    }

    void Plp(byte[] b)
    {
        w.Write((ulong)b.Length);
        if (b.Length > 0)
        {
            w.Write(b.Length);
            w.Write(b);
        }
        w.Write(0);
    }

    /// <summary>
    /// Reads one RPC parameter's TYPE_INFO and value, with the PostgreSQL type to send it as.
    /// </summary>
    static (object? Value, NpgsqlDbType Type) ReadValue(Reader r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x38: // INT4
                return (r.I32(), NpgsqlDbType.Integer);
            case 0x26: // INTN
            case 0x68: // BITN
            case 0x6D: // FLTN
            case 0x6F: // DATETIMEN
            {
                int size = r.U8(), n = r.U8();
                var type = t switch
                {
                    0x68 => NpgsqlDbType.Boolean,
                    0x6D => NpgsqlDbType.Double,
                    0x6F => NpgsqlDbType.Timestamp,
                    _ => size == 8 ? NpgsqlDbType.Bigint : NpgsqlDbType.Integer
                };
                if (n == 0)
                {
                    return (null, type);
                }
                object v = t switch
                {
                    0x68 => r.U8() != 0,
                    0x6D => n == 4 ? BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8)),
                    0x6F => n == 4 ? new DateTime(1900, 1, 1).AddDays(r.U16()).AddMinutes(r.U16())
                        : new DateTime(1900, 1, 1).AddDays(r.I32()).AddTicks((long)(r.U32() / 0.3 + 0.5) * 10000),
                    _ => n == 8 ? r.I64() : n == 4 ? r.I32() : n == 2 ? (int)(short)r.U16() : (int)r.U8()
                };
                return (v is float f ? (double)f : v, type);
            }
            case 0x6A: // DECIMALN
            case 0x6C: // NUMERICN
            {
                r.U8();
                r.U8();
                byte scale = r.U8();
                int n = r.U8();
                if (n == 0)
                {
                    return (null, NpgsqlDbType.Numeric);
                }
                bool negative = r.U8() == 0;
                var b = new byte[16];
                r.Bytes(n - 1).CopyTo(b, 0);
                return (new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), negative, scale), NpgsqlDbType.Numeric);
            }
            case 0x2A: // DATETIME2N
            case 0x2B: // DATETIMEOFFSETN
            {
                int scale = r.U8(), n = r.U8();
                var type = t == 0x2A ? NpgsqlDbType.Timestamp : NpgsqlDbType.TimestampTz;
                if (n == 0)
                {
                    return (null, type);
                }
                long time = r.Int(n - (t == 0x2A ? 3 : 5));
                var d = DateTime.MinValue.AddDays(r.Int(3)).AddTicks(time * (long)Math.Pow(10, 7 - scale));
                if (t == 0x2A)
                {
                    return (d, type);
                }
                r.U16(); // offset: the value is UTC
                return (new DateTimeOffset(d, TimeSpan.Zero), type);
            }
            case 0xA7: // BIGVARCHAR
            case 0xAF: // BIGCHAR
            case 0xE7: // NVARCHAR
            case 0xEF: // NCHAR
            {
                int max = r.U16();
                r.Bytes(5); // collation
                bool unicode = t is 0xE7 or 0xEF;
                var type = unicode ? NpgsqlDbType.Text : NpgsqlDbType.Varchar;
                int n = max == 0xFFFF ? 0 : r.U16();
                byte[]? bytes = max == 0xFFFF ? r.Plp() : n == 0xFFFF ? null : r.Bytes(n);
                // Non-Unicode text is always decoded as code page 1252, whatever collation came
                // with it; SQL Server uses the collation's code page.
                return (bytes == null ? null : (unicode ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(bytes), type);
            }
            default:
                // Types not listed here, which SQL Server accepts, fail the request.
                throw new NotSupportedException($"Parameter type 0x{t:X2} is not supported");
        }
    }

    void Error(string message)
    {
        message = message.Length > 4000 ? message[..4000] : message;
        Token(0xAA, x =>
        {
            x.Write(50000);
            x.Write((byte)1); // state
            x.Write((byte)16); // class
            x.Write((ushort)message.Length);
            x.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(x, "SqlServerStandIn");
            BVarChar(x, "");
            x.Write(0); // line
        });
    }

    void Done(byte token, ushort status, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write((ushort)0);
        w.Write(count);
    }

    void Token(byte token, Action<BinaryWriter> body)
    {
        var ms = new MemoryStream();
        var x = new BinaryWriter(ms);
        body(x);
        x.Flush();
        w.Write(token);
        w.Write((ushort)ms.Length);
        w.Write(ms.ToArray());
    }

    static void BVarChar(BinaryWriter x, string s)
    {
        x.Write((byte)s.Length);
        x.Write(Encoding.Unicode.GetBytes(s));
    }

    static void BVarByte(BinaryWriter x, byte[] b)
    {
        x.Write((byte)b.Length);
        x.Write(b);
    }

    /// <summary>
    /// Reads one message, which may span several packets; false at the end of the connection.
    /// </summary>
    bool Receive(out byte type, out byte status, out byte[] data)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        for (bool first = true; ; first = false)
        {
            if (net.ReadAtLeast(header, 8, throwOnEndOfStream: false) < 8)
            {
                data = [];
                return false;
            }
            if (first)
            {
                type = header[0];
                status = header[1];
            }
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(body);
            message.Write(body);
            if ((header[1] & 0x01) != 0)
            {
                data = message.ToArray();
                return true;
            }
        }
    }

    /// <summary>
    /// Sends the reply in packets of the negotiated size, the last one marked end of message.
    /// </summary>
    void Send()
    {
        w.Flush();
        byte[] data = buf.ToArray();
        int max = packetSize - 8;
        byte id = 1;
        for (int offset = 0; ; offset += max)
        {
            int n = Math.Min(max, data.Length - offset);
            bool last = offset + n >= data.Length;
            net.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, id++, 0]);
            net.Write(data, offset, n);
            if (last)
            {
                break;
            }
        }
    }
}

/// <summary>
/// Little-endian reading of a request message.
/// </summary>
sealed class Reader(byte[] data)
{
    public byte[] Data => data;
    public int Pos;

    public byte U8() => data[Pos++];
    public int U16() => U8() | U8() << 8;
    public uint U32() => (uint)(U16() | U16() << 16);
    public int I32() => (int)U32();
    public long I64() => U32() | (long)U32() << 32;
    public long Int(int n) => Enumerable.Range(0, n).Aggregate(0L, (v, i) => v | (long)U8() << (8 * i));
    public byte[] Bytes(int n)
    {
        Pos += n;
        return data[(Pos - n)..Pos];
    }

    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    /// <summary>
    /// Skips ALL_HEADERS (its first DWORD is its total length).
    /// </summary>
    public void SkipHeaders()
    {
        int length = I32();
        Pos += length - 4;
    }

    /// <summary>
    /// Reads a PLP value: total length (all ones for NULL), then chunks up to a zero length.
    /// </summary>
    public byte[]? Plp()
    {
        if (I64() == -1)
        {
            return null;
        }
        var result = new MemoryStream();
        for (int n = I32(); n > 0; n = I32())
        {
            result.Write(Bytes(n));
        }
        return result.ToArray();
    }
}
