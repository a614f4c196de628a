// Stand-in for Microsoft SQL Server used to run ImpWycBank here: the TDS protocol (MS-TDS 7.4) of one client connection.
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Speaks TDS with one client: PRELOGIN, LOGIN7, SQL_BATCH, RPC, transaction manager requests and ATTENTION.</summary>
public class TdsConnection(TcpClient client, Server server, ushort spid)
{
    const byte PreLogin = 18, Login7 = 16, SqlBatch = 1, Rpc = 3, Attention = 6, TranManager = 14, Reply = 4;
    const ushort More = 1, Error = 2, Count = 0x10, Attn = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
    readonly NetworkStream net = client.GetStream();
    Session session; int packetSize = 4096; byte packetId;

    public void Run()
    {
        client.NoDelay = true;
        try
        {
            while (Read() is var (type, status, data))
            {
                if (type == PreLogin) Send(PreLoginReply());
                else if (type == Login7) { if (!DoLogin(data)) return; }
                else if (session == null) return;
                else if (type == Attention) Send(w => Done(w, 0xFD, Attn, 0, 0));
                else
                {
                    var outs = new List<Outcome>();
                    if ((status & 0x08) != 0) outs.AddRange(session.Reset());
                    // an ATTENTION (or the client going away) while a request runs interrupts SQLite; ATTENTION is answered when read
                    using var watch = new Timer(_ => { if (client.Client.Poll(0, SelectMode.SelectRead)) session.Interrupt(); }, null, 200, 200);
                    if (type == SqlBatch) { outs.AddRange(session.Batch(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data)))); Send(w => Write(w, outs, false, true)); }
                    else if (type == Rpc) DoRpc(data, outs);
                    else if (type == TranManager) { outs.AddRange(TranRequest(data)); Send(w => Write(w, outs, false, true)); }
                    else return;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"connection {spid}: {e}"); }
        finally { session?.Dispose(); client.Close(); }
    }

    // ---------- packets ----------
    (byte, byte, byte[])? Read()
    {
        var ms = new MemoryStream(); byte status = 0, type;
        do
        {
            var h = new byte[8];
            if (!Fill(h)) return null;
            type = h[0]; status |= h[1];
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(body)) return null;
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        } while (true);
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r) if ((r = net.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send(Action<BinaryWriter> tokens)
    {
        var ms = new MemoryStream(); using (var w = new BinaryWriter(ms, Encoding.Unicode, true)) tokens(w);
        Send(ms.ToArray());
    }

    void Send(byte[] data)
    {
        int chunk = packetSize - 8, off = 0;
        do
        {
            int n = Math.Min(chunk, data.Length - off); bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = Reply; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = ++packetId;
            Array.Copy(data, off, p, 8, n); net.Write(p); off += n;
        } while (off < data.Length);
    }

    /// <summary>TDS 7.2+ requests start with ALL_HEADERS (total length first); older ones do not.</summary>
    static int SkipHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToUInt32(d, 0) is var n && n >= 4 && n < d.Length && BitConverter.ToUInt32(d, 4) <= n ? (int)n : 0;

    // ---------- PRELOGIN and LOGIN7 ----------
    static byte[] PreLoginReply()
    {
        // VERSION 15.0.2000, ENCRYPTION = NOT_SUP (so LOGIN7 comes in clear), INSTOPT = 0, MARS = 0
        byte[][] opts = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        var ms = new MemoryStream(); int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++) { ms.Write(new[] { ids[i], (byte)(off >> 8), (byte)off, (byte)0, (byte)opts[i].Length }); off += opts[i].Length; }
        ms.WriteByte(0xFF);
        foreach (var o in opts) ms.Write(o);
        return ms.ToArray();
    }

    bool DoLogin(byte[] d)
    {
        string Field(int at, bool scrambled = false)
        {
            int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2) * 2;
            var b = d.AsSpan(off, len).ToArray();
            if (scrambled) for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
            return Encoding.Unicode.GetString(b);
        }
        string user = Field(40), password = Field(44, true), db = Field(68);
        if (string.IsNullOrEmpty(db)) db = server.DefaultCatalog;
        var errors = new List<Outcome>();
        // Only the one configured login name, matched case-insensitively, with its exact password
        // is accepted here, whereas SQL Server checks each of the logins it holds.
        if (!user.Equals(server.Login, StringComparison.OrdinalIgnoreCase) || password != server.Password)
            errors.Add(new ErrorOut(18456, $"Login failed for user '{user}'.", 1, 14));
        else if (!File.Exists(server.CatalogPath(db)))
        {
            errors.Add(new ErrorOut(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 1, 11));
            errors.Add(new ErrorOut(18456, $"Login failed for user '{user}'.", 1, 14));
        }
        if (errors.Count > 0) { Send(w => Write(w, errors, false, true)); return false; }
        session = new Session(server, server.Login, server.CatalogName(db));
        int requested = BitConverter.ToInt32(d, 8);
        int size = requested is >= 512 and <= 32767 ? requested : 4096;
        Send(w =>
        {
            Env(w, 1, session.Catalog, "master");
            Env(w, 7, Collation, Array.Empty<byte>());
            Env(w, 2, "us_english", "");
            var ack = new MemoryStream(); var a = new BinaryWriter(ack);
            // The LOGINACK always reports TDS 7.4 and server version 15.0.2000, whatever TDS
            // version the client asked for, whereas SQL Server answers with the version it agrees
            // on and its own build.
            a.Write((byte)1); a.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(a, "Microsoft SQL Server"); a.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Write((byte)0xAD); w.Write((ushort)ack.Length); w.Write(ack.ToArray());
            Env(w, 4, size.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
            Done(w, 0xFD, 0, 0, 0);
        });
        packetSize = size;
        return true;
    }

    // ---------- RPC and transaction requests ----------
    void DoRpc(byte[] d, List<Outcome> first)
    {
        int pos = SkipHeaders(d);
        var calls = new List<List<Outcome>>();
        while (pos < d.Length)
        {
            int nameLen = BitConverter.ToUInt16(d, pos); pos += 2; string name;
            if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(d, pos); pos += 2; name = id switch { 10 => "sp_executesql", 12 => "sp_execute", 13 => "sp_prepexec", 11 => "sp_prepare", _ => "proc#" + id }; }
            else { name = Encoding.Unicode.GetString(d, pos, nameLen * 2); pos += nameLen * 2; }
            pos += 2;                                                                    // option flags
            var args = new List<(string Name, object Value)>();
            while (pos < d.Length && d[pos] is not (0x80 or 0xFF or 0xFE))
            {
                int n = d[pos++]; string pn = Encoding.Unicode.GetString(d, pos, n * 2); pos += n * 2 + 1;   // name, status flags
                args.Add((pn, ReadValue(d, ref pos)));
            }
            if (pos < d.Length) pos++;                                                   // batch separator
            var outs = calls.Count == 0 ? first : new List<Outcome>();
            string bare = name.Split('.').Last().Trim('[', ']');
            // Only sp_executesql and sp_reset_connection are carried out here; any other
            // procedure, including sp_prepare, sp_execute and sp_prepexec, gets error 2812,
            // whereas SQL Server runs them.
            if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && args.Count > 0)
                outs.AddRange(session.Batch(Convert.ToString(args[0].Value), args.Skip(2).Where(a => a.Name != "").ToDictionary(a => a.Name, a => a.Value, StringComparer.OrdinalIgnoreCase)));
            else if (bare.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) outs.AddRange(session.Reset());
            else outs.Add(new ErrorOut(2812, $"Could not find stored procedure '{name}'.", 1));
            calls.Add(outs);
        }
        Send(w => { for (int i = 0; i < calls.Count; i++) Write(w, calls[i], true, i == calls.Count - 1); });
    }

    List<Outcome> TranRequest(byte[] d)
    {
        int pos = SkipHeaders(d), type = BitConverter.ToUInt16(d, pos);
        if (type == 5) return session.TranRequest("BEGIN");
        // Transaction manager requests other than begin, commit and rollback, such as the
        // save-point and DTC ones, get an empty reply with no error here instead of being carried
        // out as on SQL Server.
        if (type is not (7 or 8)) return new();
        var outs = session.TranRequest(type == 7 ? "COMMIT" : "ROLLBACK");
        int nameLen = d[pos + 2]; int flagsAt = pos + 3 + nameLen * 2;
        if (flagsAt < d.Length && (d[flagsAt] & 1) != 0) outs.AddRange(session.TranRequest("BEGIN"));
        return outs;
    }

    /// <summary>One RPC parameter: TYPE_INFO then its value, as .NET values the session binds (long, double, string, byte[]).</summary>
    static object ReadValue(byte[] d, ref int p)
    {
        byte t = d[p++]; int len;
        static long Le(byte[] d, int at, int n) { long v = 0; for (int i = n - 1; i >= 0; i--) v = v << 8 | d[at + i]; return v; }
        switch (t)
        {
            case 0x30 or 0x32 or 0x34 or 0x38 or 0x7F or 0x3B or 0x3E or 0x3D or 0x3A or 0x3C or 0x7A:   // fixed-length types
                len = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, _ => 8 };
                return Fixed(t, d, ref p, len);
            case 0x26 or 0x68 or 0x6D or 0x6E or 0x6F or 0x24:                              // INTN BITN FLTN MONEYN DATETIMN GUID
                p++; len = d[p++];
                if (len == 0) return null;
                byte ft = t switch { 0x26 => len switch { 1 => 0x30, 2 => 0x34, 4 => 0x38, _ => 0x7F }, 0x68 => 0x32, 0x6D => len == 4 ? (byte)0x3B : (byte)0x3E,
                                     0x6E => len == 4 ? (byte)0x7A : (byte)0x3C, 0x6F => len == 4 ? (byte)0x3A : (byte)0x3D, _ => 0x24 };
                return Fixed(ft, d, ref p, len);
            case 0x6A or 0x6C:                                                               // DECIMALN NUMERICN
            {
                p++; p++; int scale = d[p++]; len = d[p++];
                if (len == 0) return null;
                bool pos = d[p] == 1; var mag = new System.Numerics.BigInteger(d.AsSpan(p + 1, len - 1), true); p += len;
                // DECIMAL and NUMERIC parameters are handed on as double here, so digits beyond
                // double precision are lost, unlike SQL Server, which keeps them exact.
                return (double)((decimal)mag / (decimal)Math.Pow(10, scale)) * (pos ? 1 : -1);
            }
            case 0x28 or 0x29 or 0x2A or 0x2B:                                               // DATEN TIMEN DATETIME2N DATETIMEOFFSETN
            {
                int scale = t == 0x28 ? 0 : d[p++]; len = d[p++];
                if (len == 0) return null;
                int tl = t == 0x28 ? 0 : t == 0x2B ? len - 5 : t == 0x29 ? len : len - 3;
                var time = TimeSpan.FromTicks(Le(d, p, tl) * (long)Math.Pow(10, 7 - scale));
                var date = t == 0x29 ? DateTime.MinValue : DateTime.MinValue.AddDays(Le(d, p + tl, 3));
                if (t == 0x2B) date = date.AddMinutes((short)Le(d, p + tl + 3, 2));
                p += len;
                return t == 0x29 ? time.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture) : SqlFunctions.DateText(date + time);
            }
            case 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD:                               // (N)VARCHAR (N)CHAR VARBINARY BINARY
            {
                int max = BitConverter.ToUInt16(d, p); p += 2;
                if (t is not (0xA5 or 0xAD)) p += 5;                                         // collation
                byte[] b;
                if (max == 0xFFFF)                                                           // PLP
                {
                    if (BitConverter.ToUInt64(d, p) == ulong.MaxValue) { p += 8; return null; }
                    p += 8; var ms = new MemoryStream();
                    for (int n; (n = BitConverter.ToInt32(d, p)) != 0; p += n) { p += 4; ms.Write(d, p, n); }
                    p += 4; b = ms.ToArray();
                }
                else
                {
                    len = BitConverter.ToUInt16(d, p); p += 2;
                    if (len == 0xFFFF) return null;
                    b = d.AsSpan(p, len).ToArray(); p += len;
                }
                return t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : t is 0xA7 or 0xAF ? Encoding.Latin1.GetString(b) : b;
            }
            case 0x1F: return null;
            // A parameter type outside this switch, such as a table-valued or xml parameter,
            // throws, and Run then logs it and closes the whole connection, whereas SQL Server
            // accepts these types.
            default: throw new NotSupportedException($"parameter type 0x{t:X2}");
        }
    }

    static object Fixed(byte t, byte[] d, ref int p, int len)
    {
        int at = p; p += len;
        return t switch
        {
            0x30 => (long)d[at], 0x32 => d[at] != 0 ? 1L : 0L, 0x34 => (long)BitConverter.ToInt16(d, at), 0x38 => (long)BitConverter.ToInt32(d, at),
            0x7F => BitConverter.ToInt64(d, at), 0x3B => (double)BitConverter.ToSingle(d, at), 0x3E => BitConverter.ToDouble(d, at),
            0x7A => BitConverter.ToInt32(d, at) / 10000.0, 0x3C => ((long)BitConverter.ToInt32(d, at) << 32 | BitConverter.ToUInt32(d, at + 4)) / 10000.0,
            0x3A => SqlFunctions.DateText(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, at)).AddMinutes(BitConverter.ToUInt16(d, at + 2))),
            0x3D => SqlFunctions.DateText(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, at + 4) * 10 / 3.0))),
            _ => new Guid(d.AsSpan(at, 16)).ToString().ToUpperInvariant()
        };
    }

    // ---------- tokens ----------
    static void BVar(BinaryWriter w, string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    static void Done(BinaryWriter w, byte token, ushort status, ushort cmd, long count)
    {
        w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
    }

    static void Env(BinaryWriter w, byte type, object now, object old)
    {
        var ms = new MemoryStream(); var b = new BinaryWriter(ms);
        b.Write(type);
        foreach (var v in new[] { now, old })
            if (v is string s) BVar(b, s); else { b.Write((byte)((byte[])v).Length); b.Write((byte[])v); }
        w.Write((byte)0xE3); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
    }

    void Message(BinaryWriter w, byte token, int number, string text, byte cls, int line)
    {
        var ms = new MemoryStream(); var b = new BinaryWriter(ms);
        b.Write(number); b.Write((byte)1); b.Write(cls);
        b.Write((ushort)text.Length); b.Write(Encoding.Unicode.GetBytes(text));
        BVar(b, server.HostName); BVar(b, ""); b.Write(line);
        w.Write(token); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
    }

    /// <summary>Writes a request's outcomes; statements end in DONE (DONEINPROC inside an RPC), the request in DONE or RETURNSTATUS + DONEPROC.</summary>
    void Write(BinaryWriter w, List<Outcome> outs, bool rpc, bool last)
    {
        bool failed = false; byte done = rpc ? (byte)0xFF : (byte)0xFD;
        foreach (var o in outs)
            switch (o)
            {
                case RowsOut r:
                    ColMetadata(w, r.Cols);
                    foreach (var row in r.Rows) { w.Write((byte)0xD1); for (int i = 0; i < row.Length; i++) Value(w, r.Cols[i], row[i]); }
                    Done(w, done, (ushort)(More | (r.Count ? Count : 0)), 0xC1, r.Rows.Count); break;
                case DoneOut x when x.Count != null: Done(w, done, More | Count, x.CurCmd, x.Count.Value); break;
                case ErrorOut e: Message(w, 0xAA, e.Number, e.Message, e.Class, e.Line); failed = true; break;
                case InfoOut i: Message(w, 0xAB, i.Number, i.Message, 0, 1); break;
                case EnvOut e: Env(w, e.Type, e.New, e.Old); break;
            }
        ushort status = (ushort)((failed ? Error : 0) | (last ? 0 : More));
        if (rpc) { w.Write((byte)0x79); w.Write(failed ? 1 : 0); Done(w, 0xFE, status, 0xE0, 0); }
        else Done(w, 0xFD, status, 0, 0);
    }

    static void ColMetadata(BinaryWriter w, List<Col> cols)
    {
        w.Write((byte)0x81); w.Write((ushort)cols.Count);
        foreach (var c in cols)
        {
            // Every column is described as nullable here, whereas SQL Server reports each column's
            // own nullability.
            w.Write(0u); w.Write((ushort)1);                                                 // user type, flags: nullable
            switch (c.Kind)
            {
                case 'i': w.Write((byte)0x26); w.Write((byte)c.Size); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                // Decimal columns are always described with precision 38 here, whereas SQL Server
                // reports the precision each column was declared with.
                case 'm': w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write(c.Scale); break;
                case 'f': w.Write((byte)0x6D); w.Write((byte)c.Size); break;
                case 'd': w.Write((byte)0x6F); w.Write((byte)8); break;
                case 'g': w.Write((byte)0x24); w.Write((byte)16); break;
                case 's': w.Write((byte)0xE7); w.Write((ushort)(c.Size < 0 ? 0xFFFF : c.Size * 2)); w.Write(Collation); break;
                default: w.Write((byte)0xA5); w.Write((ushort)(c.Size < 0 ? 0xFFFF : 8000)); break;
            }
            BVar(w, c.Name);
        }
    }

    static void Value(BinaryWriter w, Col c, object v)
    {
        var inv = CultureInfo.InvariantCulture;
        decimal? Dec() => v switch { long l => l, double d => (decimal)d, string s when decimal.TryParse(s, NumberStyles.Float, inv, out var x) => x, _ => null };
        switch (c.Kind)
        {
            case 'i' or 'b':
                if (Dec() is not decimal n) { w.Write((byte)0); break; }
                long l = (long)n; w.Write((byte)c.Size);
                if (c.Kind == 'b') w.Write((byte)(l != 0 ? 1 : 0)); else if (c.Size == 1) w.Write((byte)l); else if (c.Size == 2) w.Write((short)l); else if (c.Size == 4) w.Write((int)l); else w.Write(l);
                break;
            case 'm':
                if (Dec() is not decimal m) { w.Write((byte)0); break; }
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(Math.Round(m, c.Scale, MidpointRounding.AwayFromZero)) * (decimal)Math.Pow(10, c.Scale)));
                w.Write((byte)17); w.Write((byte)(m >= 0 ? 1 : 0)); w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            case 'f':
                if (Dec() is null && v is not double) { w.Write((byte)0); break; }
                double f = v is double dd ? dd : (double)Dec().Value;
                if (c.Size == 4) { w.Write((byte)4); w.Write((float)f); } else { w.Write((byte)8); w.Write(f); }
                break;
            case 'd':
                if (SqlFunctions.ParseDate(v is double ? null : v) is not DateTime t) { w.Write((byte)0); break; }
                int days = (int)Math.Floor((t - new DateTime(1900, 1, 1)).TotalDays);
                long ticks = (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                break;
            case 'g':
                Guid? g = v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.TryParse(v as string, out var gp) ? gp : null;
                if (g == null) w.Write((byte)0); else { w.Write((byte)16); w.Write(g.Value.ToByteArray()); }
                break;
            default:
                byte[] b = v switch
                {
                    null => null, byte[] x when c.Kind == 'x' => x, string s when c.Kind == 'x' => Encoding.UTF8.GetBytes(s),
                    double x => Encoding.Unicode.GetBytes(x.ToString("R", inv)), byte[] x => Encoding.Unicode.GetBytes(Convert.ToHexString(x)),
                    _ => Encoding.Unicode.GetBytes(c.Pad ? Convert.ToString(v, inv).PadRight(c.Size) : Convert.ToString(v, inv))
                };
                if (c.Size >= 0) { if (b == null) w.Write((ushort)0xFFFF); else { w.Write((ushort)b.Length); w.Write(b); } }
                else if (b == null) w.Write(ulong.MaxValue);
                else { w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0); }
                break;
        }
    }
}
