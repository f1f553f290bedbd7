// Stand-in for SQL Server: one TDS client connection (PRELOGIN without encryption, LOGIN7 for any login,
// SQL batches, RPC sp_executesql with parameters, attention), served by one Npgsql connection.
// Results go back as COLMETADATA/ROW/DONE tokens with int, bigint, smallint, bit, decimal, float, real,
// datetime and nvarchar columns; PostgreSQL errors as ERROR tokens of class 16.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

public sealed class TdsSession
{
    readonly TcpClient client;
    readonly Stream net;
    readonly string pgConn;
    NpgsqlConnection pg;
    int packetSize = 4096;
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };   // Chinese_PRC_CI_AS

    public TdsSession(TcpClient client, string pgConn)
    {
        this.client = client;
        net = client.GetStream();
        this.pgConn = pgConn;
    }

    public void Run()
    {
        try
        {
            while (Read(out byte type, out byte[] msg))
            {
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(msg); break;
                    case 0x01: Batch(msg); break;
                    case 0x03: Rpc(msg); break;
                    // An attention message is read only after the previous request has been fully
                    // answered, because each message is handled to the end before the next one is
                    // read, so nothing is cancelled; SQL Server stops the running request and then
                    // answers with this DONE.
                    case 0x06: Send(new Out().Done(0xFD, 0x20, 0, 0)); break;   // attention: acknowledged
                    default: Send(Error(new Out(), new TdsError(50000, "Unsupported TDS request " + type)).Done(0xFD, 2, 0, 0)); break;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            pg?.Dispose();
            client.Dispose();
        }
    }

    // ---- packets ----

    // One message: its packets up to the one marked end-of-message.
    bool Read(out byte type, out byte[] msg)
    {
        var body = new MemoryStream();
        var head = new byte[8];
        type = 0;
        msg = null;
        while (true)
        {
            if (!Fill(head)) return false;
            type = head[0];
            var data = new byte[(head[2] << 8 | head[3]) - 8];
            if (!Fill(data)) return false;
            body.Write(data);
            if ((head[1] & 1) != 0) break;
        }
        msg = body.ToArray();
        return true;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0; n < b.Length; )
        {
            int r = net.Read(b, n, b.Length - n);
            if (r <= 0) return false;
            n += r;
        }
        return true;
    }

    void Send(Out o, byte type = 4)
    {
        var data = o.ToArray();
        int max = packetSize - 8, id = 1;
        for (int at = 0; at == 0 || at < data.Length; at += max)
        {
            int n = Math.Min(max, data.Length - at);
            var p = new byte[n + 8];
            p[0] = type;
            p[1] = (byte)(at + n >= data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8);
            p[3] = (byte)(n + 8);
            p[6] = (byte)id++;
            Array.Copy(data, at, p, 8, n);
            net.Write(p);
            if (n == 0) break;
        }
        net.Flush();
    }

    // ---- login ----

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS (off)
        var o = new Out();
        byte[] tokens = { 0, 1, 2, 3, 4 };
        int[] sizes = { 6, 1, 1, 0, 1 };
        int at = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            o.U8(tokens[i]).U8((byte)(at >> 8)).U8((byte)at).U8(0).U8((byte)sizes[i]);
            at += sizes[i];
        }
        o.U8(0xFF);
        o.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }).U8(2).U8(0).U8(0);
        Send(o);
    }

    void Login(byte[] m)
    {
        packetSize = Math.Clamp(BitConverter.ToInt32(m, 8), 512, 32767);
        var o = new Out();
        try
        {
            pg = new NpgsqlConnection(pgConn);
            pg.Open();
            Catalog.Load(pg);
        }
        catch (Exception e)
        {
            Send(Error(o, e).Done(0xFD, 2, 0, 0));
            return;
        }
        // The database is always reported as crm, whatever database the LOGIN7 message names; SQL
        // Server switches to the requested database or the login's default.
        o.EnvChange(1, "crm", "master");
        o.U8(0xE3).U16(8).U8(7).U8(5).Bytes(Collation).U8(0);
        o.EnvChange(4, packetSize.ToString(), "4096");
        // LOGINACK: SQL_TSQL, the TDS version the client asked for, "Microsoft SQL Server" 15.0.2000
        string prog = "Microsoft SQL Server";
        o.U8(0xAD).U16((ushort)(1 + 4 + 1 + prog.Length * 2 + 4)).U8(1);
        o.U8(m[7]).U8(m[6]).U8(m[5]).U8(m[4]).BVarchar(prog).Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        Send(o.Done(0xFD, 0, 0, 0));
    }

    // ---- requests ----

    void Batch(byte[] m)
    {
        int h = BitConverter.ToInt32(m, 0);   // ALL_HEADERS
        Execute(Encoding.Unicode.GetString(m, h, m.Length - h), null, false);
    }

    // RPC: only sp_executesql (statement, declarations, then the parameter values).
    void Rpc(byte[] m)
    {
        var r = new In(m, BitConverter.ToInt32(m, 0));
        try
        {
            int len = r.U16();
            string proc = len == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Text(len * 2);
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new TdsError(2812, "Could not find stored procedure '" + proc + "'.");
            r.U16();
            string sql = null;
            var pars = new Dictionary<string, Tok>();
            for (int i = 0; r.More; i++)
            {
                string name = r.Text(r.U8() * 2);
                // The parameter status byte is skipped, so OUTPUT parameters are never sent back;
                // SQL Server returns each one in a RETURNVALUE token after the statement runs.
                r.U8();
                var v = r.Value();
                // The second argument, the parameter declarations, is never read, so a parameter's
                // type comes from the TDS type of its value and not from its declared type as in
                // SQL Server.
                if (i == 0) sql = v as string;
                else if (i > 1) pars[name.TrimStart('@').ToLowerInvariant()] = Literal(v);
            }
            Execute(sql ?? "", pars, true);
        }
        catch (TdsError e)
        {
            Send(Error(new Out(), e).Done(0xFE, 2, 0, 0));
        }
    }

    static Tok Literal(object v) => v switch
    {
        null => new Tok('w', "null"),
        string s => new Tok('s', s),
        DateTime d => new Tok('s', d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)),
        bool b => new Tok('n', b ? "1" : "0"),
        double f => new Tok('r', "(" + f.ToString("R", CultureInfo.InvariantCulture) + ")"),
        Guid g => new Tok('s', g.ToString()),
        _ => new Tok('r', "(" + Convert.ToString(v, CultureInfo.InvariantCulture) + ")")
    };

    // Runs a batch's statements; stops at the first error, which goes back as an ERROR token.
    void Execute(string sql, Dictionary<string, Tok> pars, bool rpc)
    {
        var o = new Out();
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        // The last statement's DONE waits until it is known whether another statement follows.
        (ushort Status, ushort Cmd, long Count)? last = null;
        void Flush(bool more)
        {
            if (last is var (s, c, n)) o.Done(done, (ushort)(s | (more ? 1 : 0)), c, n);
            last = null;
        }
        try
        {
            foreach (var part in Translator.Split(sql, pars))
            {
                var st = Translator.Statement(part);
                if (st == null) continue;
                long n = Exec.Run(pg, st, r => { Flush(true); return Results(r, st, o); });
                Flush(true);
                last = ((ushort)(n >= 0 ? 0x10 : 0), st.Cmd, Math.Max(n, 0));
            }
            if (rpc)
            {
                Flush(true);
                o.U8(0x79).I32(0).Done(0xFE, 0, 0xE0, 0);
            }
            else if (last == null) o.Done(0xFD, 0, 0, 0);
            else Flush(false);
        }
        catch (Exception e) when (e is PostgresException or TdsError or NpgsqlException or InvalidCastException or OverflowException)
        {
            // The batch ends at the first error, whereas SQL Server goes on with the next
            // statement after a statement-level error.
            Flush(true);
            if (e is not TdsError) Console.Error.WriteLine("stand-in: " + Exec.Message(e) + "\n  T-SQL: " + sql);
            Error(o, e).Done(rpc ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
        }
        Send(o);
    }

    static Out Error(Out o, Exception e)
    {
        string msg = Exec.Message(e);
        if (msg.Length > 2000) msg = msg.Substring(0, 2000);
        string server = "crm";
        o.U8(0xAA).U16((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        return o.I32(Exec.Number(e)).U8(1).U8(16).UsVarchar(msg).BVarchar(server).BVarchar("").I32(1);
    }

    // ---- result sets ----

    // A result column's TDS type: i int (Size 1/2/4/8 bytes), b bit, m decimal, f float, t datetime, s nvarchar.
    sealed class Col { public string Name; public char Kind; public int Size; public int Scale; }

    long Results(NpgsqlDataReader r, Stmt st, Out o)
    {
        int n = r.FieldCount;
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
                row[i] = r.IsDBNull(i) ? null : r.GetFieldType(i) == typeof(string) || r.GetFieldType(i) == typeof(object) ? (object)r.GetString(i) : r.GetValue(i);
            rows.Add(row);
        }
        var cols = new Col[n];
        for (int i = 0; i < n; i++)
        {
            string pgName = r.GetName(i);
            var c = cols[i] = new Col { Name = pgName == "?column?" ? "" : st.Names.GetValueOrDefault(pgName) ?? Catalog.Cased(st.Tables, pgName) ?? pgName };
            var t = r.GetFieldType(i);
            if (t == typeof(short)) { c.Kind = 'i'; c.Size = 2; }
            else if (t == typeof(int)) { c.Kind = 'i'; c.Size = 4; }
            else if (t == typeof(long))
            {
                // count(*) and sum(int) are bigint in PostgreSQL but int in SQL Server
                c.Kind = 'i';
                c.Size = Catalog.TypeOf(st.Tables, pgName)?.StartsWith("bigint") != true && rows.All(x => x[i] == null || (long)x[i] is >= int.MinValue and <= int.MaxValue) ? 4 : 8;
            }
            else if (t == typeof(bool)) c.Kind = 'b';
            else if (t == typeof(decimal))
            {
                c.Kind = 'm';
                // Precision is always 38, and the scale is the largest among the returned rows, so
                // it can change from one result to the next; SQL Server reports the column's
                // declared precision and scale.
                c.Scale = rows.Select(x => x[i] == null ? 0 : (decimal.GetBits((decimal)x[i])[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
            }
            else if (t == typeof(double)) { c.Kind = 'f'; c.Size = 8; }
            else if (t == typeof(float)) { c.Kind = 'f'; c.Size = 4; }
            else if (t == typeof(DateTime)) c.Kind = 't';
            else
            {
                c.Kind = 's';
                for (int k = 0; k < rows.Count; k++)
                    if (rows[k][i] != null && rows[k][i] is not string)
                        rows[k][i] = rows[k][i] is byte[] b ? "0x" + Convert.ToHexString(b) : Convert.ToString(rows[k][i], CultureInfo.InvariantCulture);
                // Text columns are described as nvarchar(4000), or as nvarchar(max) when a
                // returned value is longer, rather than by their declared length as in SQL Server.
                c.Size = rows.Any(x => x[i] is string s && s.Length > 4000) ? -1 : 4000;
            }
        }
        o.U8(0x81).U16((ushort)n);
        foreach (var c in cols)
        {
            o.U32(0).U16(1);   // user type, flags: nullable
            switch (c.Kind)
            {
                case 'i': o.U8(0x26).U8((byte)c.Size); break;
                case 'b': o.U8(0x68).U8(1); break;
                case 'm': o.U8(0x6A).U8(17).U8(38).U8((byte)c.Scale); break;
                case 'f': o.U8(0x6D).U8((byte)c.Size); break;
                case 't': o.U8(0x6F).U8(8); break;
                default: o.U8(0xE7).U16(c.Size < 0 ? (ushort)0xFFFF : (ushort)8000).Bytes(Collation); break;
            }
            o.BVarchar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
        }
        foreach (var row in rows)
        {
            o.U8(0xD1);
            for (int i = 0; i < n; i++) Value(o, cols[i], row[i]);
        }
        return rows.Count;
    }

    static void Value(Out o, Col c, object v)
    {
        if (v == null)
        {
            if (c.Kind != 's') o.U8(0);
            else if (c.Size < 0) o.U64(ulong.MaxValue);
            else o.U16(0xFFFF);
            return;
        }
        switch (c.Kind)
        {
            case 'i':
                long l = Convert.ToInt64(v);
                o.U8((byte)c.Size);
                for (int k = 0; k < c.Size; k++) o.U8((byte)(l >> (8 * k)));
                break;
            case 'b': o.U8(1).U8((bool)v ? (byte)1 : (byte)0); break;
            case 'f':
                if (c.Size == 8) o.U8(8).Bytes(BitConverter.GetBytes((double)v));
                else o.U8(4).Bytes(BitConverter.GetBytes((float)v));
                break;
            case 'm':
            {
                var bits = decimal.GetBits((decimal)v);
                var mant = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                mant *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                var b = mant.ToByteArray();
                o.U8(17).U8(bits[3] < 0 ? (byte)0 : (byte)1);
                for (int k = 0; k < 16; k++) o.U8(k < b.Length ? b[k] : (byte)0);
                break;
            }
            case 't':
            {
                var d = (DateTime)v;
                if (d.Kind == DateTimeKind.Utc) d = d.ToLocalTime();
                if (d.Year < 1753) d = new DateTime(1753, 1, 1);
                int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                long ticks = (long)Math.Round((d - d.Date).TotalMilliseconds * 0.3);
                if (ticks >= 25920000) { days++; ticks = 0; }
                o.U8(8).I32(days).U32((uint)ticks);
                break;
            }
            default:
            {
                var b = Encoding.Unicode.GetBytes((string)v);
                if (c.Size < 0)
                {
                    o.U64((ulong)b.Length);
                    if (b.Length > 0) o.U32((uint)b.Length).Bytes(b);
                    o.U32(0);
                }
                else o.U16((ushort)b.Length).Bytes(b);
                break;
            }
        }
    }
}

// Writes TDS tokens (little-endian).
public sealed class Out
{
    readonly MemoryStream m = new();
    public byte[] ToArray() => m.ToArray();
    public Out U8(byte b) { m.WriteByte(b); return this; }
    public Out Bytes(byte[] b) { m.Write(b); return this; }
    public Out U16(ushort v) => Bytes(BitConverter.GetBytes(v));
    public Out I32(int v) => Bytes(BitConverter.GetBytes(v));
    public Out U32(uint v) => Bytes(BitConverter.GetBytes(v));
    public Out U64(ulong v) => Bytes(BitConverter.GetBytes(v));
    public Out BVarchar(string s) => U8((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public Out UsVarchar(string s) => U16((ushort)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public Out Done(byte token, ushort status, ushort cmd, long count) => U8(token).U16(status).U16(cmd).U64((ulong)count);
    public Out EnvChange(byte type, string now, string old) =>
        U8(0xE3).U16((ushort)(3 + 2 * (now.Length + old.Length))).U8(type).BVarchar(now).BVarchar(old);
}

// Reads RPC parameters.
public sealed class In
{
    readonly byte[] b;
    int p;
    public In(byte[] b, int p) { this.b = b; this.p = p; }
    public bool More => p < b.Length;
    public byte U8() => b[p++];
    public int U16() { p += 2; return BitConverter.ToUInt16(b, p - 2); }
    public int I32() { p += 4; return BitConverter.ToInt32(b, p - 4); }
    byte[] Take(int n) { var r = b.AsSpan(p, n).ToArray(); p += n; return r; }
    public string Text(int bytes) => Encoding.Unicode.GetString(Take(bytes));

    // A TYPE_INFO and the value after it (null for NULL).
    public object Value()
    {
        byte type = U8();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:   // INTN BITN FLTN DATETIMN GUID MONEYN
            {
                U8();
                int n = U8();
                if (n == 0) return null;
                var v = Take(n);
                return type switch
                {
                    0x26 => n switch { 1 => v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) },
                    0x68 => v[0] != 0,
                    0x6D => n == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v),
                    0x24 => new Guid(v),
                    0x6E => (n == 4 ? BitConverter.ToInt32(v) : ((long)BitConverter.ToInt32(v) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m,
                    _ => n == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3))
                };
            }
            case 0x6A: case 0x6C:   // DECIMALN NUMERICN
            {
                U8(); U8();
                int scale = U8(), n = U8();
                if (n == 0) return null;
                bool pos = U8() == 1;
                var mag = new BigInteger(Take(n - 1), isUnsigned: true).ToString().PadLeft(scale + 1, '0');
                return new DecimalText((pos ? "" : "-") + mag.Insert(mag.Length - scale, scale > 0 ? "." : ""));
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:   // NVARCHAR NCHAR VARCHAR CHAR
            {
                int max = U16();
                Take(5);
                var bytes = max == 0xFFFF ? Plp() : Short();
                if (bytes == null) return null;
                // VARCHAR and CHAR bytes are read as UTF-8, and the collation in the five skipped
                // bytes is ignored; SQL Server decodes them with that collation's code page.
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.UTF8.GetString(bytes);
            }
            case 0x63:   // NTEXT
            {
                I32();
                Take(5);
                int ptr = U8();
                if (ptr == 0) return null;
                Take(ptr + 8);
                return Encoding.Unicode.GetString(Take(I32()));
            }
            default:
                // Other TDS types, such as date, datetime2 or varbinary, are refused here, though
                // SQL Server accepts them.
                throw new TdsError(8016, "The SQL Server stand-in does not take parameters of TDS type 0x" + type.ToString("X2") + ".");
        }
    }

    byte[] Short()
    {
        int n = U16();
        return n == 0xFFFF ? null : Take(n);
    }

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(b, p);
        p += 8;
        if (total == ulong.MaxValue) return null;
        var r = new MemoryStream();
        for (int n; (n = I32()) != 0; ) r.Write(Take(n));
        return r.ToArray();
    }
}

// A decimal parameter's exact text.
public sealed record DecimalText(string Text)
{
    public override string ToString() => Text;
}
