// TDS 7.4 as Mono's System.Data.SqlClient speaks it: PRELOGIN (no encryption), LOGIN7, SQL batches,
// RPC calls of stored procedures (and sp_executesql) with input and OUTPUT parameters, result sets,
// return values and errors. Part of the SQL Server stand-in (see Program.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    // The type of a column or parameter on the wire.
    public class TypeInfo
    {
        public byte Code;          // TDS type byte
        public int MaxLen;         // INTN/FLTN/... length, or character-type byte length (0xFFFF = MAX)
        public byte Precision, Scale;

        public static TypeInfo FromSqlType(string t)
        {
            t = (t ?? "").ToUpperInvariant();
            if (t.StartsWith("BIT")) return new TypeInfo { Code = 0x68, MaxLen = 1 };
            if (t == "INT" || t == "SMALLINT" || t == "TINYINT") return new TypeInfo { Code = 0x26, MaxLen = 4 };
            if (t.Contains("INT")) return new TypeInfo { Code = 0x26, MaxLen = 8 };
            if (t.StartsWith("DECIMAL") || t.StartsWith("NUMERIC"))
            {
                byte p = 18, s = 0;
                var m = System.Text.RegularExpressions.Regex.Match(t, @"\((\d+)\s*,\s*(\d+)\)");
                if (m.Success) { p = byte.Parse(m.Groups[1].Value); s = byte.Parse(m.Groups[2].Value); }
                return new TypeInfo { Code = 0x6A, MaxLen = 17, Precision = p, Scale = s };
            }
            if (t.StartsWith("FLOAT") || t.StartsWith("REAL") || t.StartsWith("DOUBLE")) return new TypeInfo { Code = 0x6D, MaxLen = 8 };
            if (t.StartsWith("DATETIME") || t.StartsWith("SMALLDATETIME")) return new TypeInfo { Code = 0x6F, MaxLen = 8 };
            if (t == "DATE") return new TypeInfo { Code = 0x28 };
            if (t.StartsWith("TIME")) return new TypeInfo { Code = 0x29, Scale = 7 };
            if (t.Contains("BINARY") || t == "IMAGE" || t == "BLOB") return new TypeInfo { Code = 0xA5, MaxLen = 0xFFFF };
            return new TypeInfo { Code = 0xE7, MaxLen = 8000 };
        }
    }

    public class RpcParam
    {
        public string Name;
        public bool Output;
        public TypeInfo Type;
        public object Value;
    }

    public class TdsSession
    {
        static readonly byte[] Collation = TdsWriter.Collation;
        const int PacketSize = 4096;
        readonly Server server;
        readonly TcpClient client;
        readonly NetworkStream net;
        Database db;

        public TdsSession(Server server, TcpClient client) { this.server = server; this.client = client; net = client.GetStream(); }

        public void Run()
        {
            try
            {
                byte type;
                byte[] msg;
                while ((msg = ReadMessage(out type)) != null)
                {
                    var w = new TdsWriter();
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: if (!Login(msg, w)) { Send(w); return; } break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03: Rpc(msg, w); break;
                        case 0x06: w.Done(0xFD, 0x0020, 0); break;
                        default: Error(w, 0xFD, 40000, "TDS message type " + type + " is not supported by the stand-in."); break;
                    }
                    Send(w);
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            finally { client.Close(); }
        }

        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] head = ReadExact(8);
                if (head == null) return null;
                type = head[0];
                int len = (head[2] << 8) | head[3];
                byte[] part = ReadExact(len - 8);
                if (part == null) return null;
                body.Write(part, 0, part.Length);
                if ((head[1] & 1) != 0) return body.ToArray();
            }
        }

        byte[] ReadExact(int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = net.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        void Send(TdsWriter w)
        {
            byte[] data = w.ToArray();
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(PacketSize - 8, data.Length - off);
                bool last = off + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = 0x04; p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
        }

        void PreLogin(TdsWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            byte[][] opts = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = opts.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                w.Byte((byte)i); w.UShortBE(off); w.UShortBE(opts[i].Length);
                off += opts[i].Length;
            }
            w.Byte(0xFF);
            foreach (var o in opts) w.Bytes(o);
        }

        static string LoginString(byte[] m, int at, bool password = false)
        {
            int off = BitConverter.ToUInt16(m, at), len = BitConverter.ToUInt16(m, at + 2) * 2;
            byte[] b = new byte[len];
            Buffer.BlockCopy(m, off, b, 0, len);
            if (password)
                for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4)); }
            return Encoding.Unicode.GetString(b);
        }

        bool Login(byte[] m, TdsWriter w)
        {
            // Only SQL logins are checked here, by user name and password. Integrated (SSPI)
            // login, which SQL Server accepts, is not handled.
            string user = LoginString(m, 40), pass = LoginString(m, 44, true), catalog = LoginString(m, 68);
            if (user != server.User || pass != server.Password)
            {
                Error(w, 0xFD, 18456, "Login failed for user '" + user + "'.");
                return false;
            }
            // An empty catalog always opens master here, whereas SQL Server opens the login's
            // default database.
            if (catalog == "") catalog = "master";
            if (!server.Databases.TryGetValue(catalog, out db))
            {
                Error(w, 0xFD, 4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.");
                return false;
            }
            EnvChange(w, 1, catalog, "master");
            w.Byte(0xE3); w.UShort(3 + Collation.Length); w.Byte(7); w.Byte((byte)Collation.Length); w.Bytes(Collation); w.Byte(0);
            EnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
            // LOGINACK: interface SQL, TDS 7.4, program name, version 16.0.4096
            var ack = new TdsWriter();
            ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(new byte[] { 16, 0, 0x10, 0x00 });
            byte[] a = ack.ToArray();
            w.Byte(0xAD); w.UShort(a.Length); w.Bytes(a);
            w.Done(0xFD, 0, 0);
            return true;
        }

        static void EnvChange(TdsWriter w, byte type, string nv, string ov)
        {
            var e = new TdsWriter();
            e.Byte(type); e.BVarChar(nv); e.BVarChar(ov);
            byte[] b = e.ToArray();
            w.Byte(0xE3); w.UShort(b.Length); w.Bytes(b);
        }

        static void Error(TdsWriter w, byte done, int number, string text)
        {
            var e = new TdsWriter();
            e.Int(number); e.Byte(1); e.Byte(16); e.USVarChar(text); e.BVarChar("standin"); e.BVarChar(""); e.Int(1);
            byte[] b = e.ToArray();
            w.Byte(0xAA); w.UShort(b.Length); w.Bytes(b);
            w.Done(done, 0x0002, 0);
        }

        void Batch(byte[] m, TdsWriter w)
        {
            int skip = BitConverter.ToInt32(m, 0);
            string sql = Encoding.Unicode.GetString(m, skip, m.Length - skip);
            try
            {
                var results = db.ExecuteBatch(sql);
                WriteResults(w, results, 0xFD);
                w.Done(0xFD, 0, 0);
            }
            catch (TSqlException ex) { Error(w, 0xFD, ex.Number, ex.Message); }
        }

        void Rpc(byte[] m, TdsWriter w)
        {
            var r = new TdsReader(m);
            r.Pos = BitConverter.ToInt32(m, 0);
            int nameLen = r.UShort();
            // Only procedure ID 10 is recognised. SQL Server also maps other IDs to its other
            // built-in procedures.
            string proc = nameLen == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLen);
            r.UShort(); // option flags
            var ps = new List<RpcParam>();
            while (r.Pos < m.Length && m[r.Pos] != 0x80 && m[r.Pos] != 0xFF)
            {
                var p = new RpcParam { Name = r.Unicode(r.Byte()) };
                p.Output = (r.Byte() & 1) != 0;
                r.ReadParam(p);
                ps.Add(p);
            }
            try
            {
                var results = db.ExecuteProcedure(proc, ps);
                WriteResults(w, results, 0xFF);
                ushort ord = 0;
                foreach (var p in ps)
                {
                    ord++;
                    if (!p.Output) continue;
                    w.Byte(0xAC); w.UShort(ord - 1); w.BVarChar(p.Name); w.Byte(1); w.Int(0); w.UShort(1);
                    w.TypeInfo(p.Type); w.Value(p.Type, p.Value);
                }
                // The return status is always 0 here, whereas SQL Server sends the procedure's
                // RETURN value.
                w.Byte(0x79); w.Int(0);
                w.Done(0xFE, 0, 0);
            }
            catch (TSqlException ex) { Error(w, 0xFE, ex.Number, ex.Message); }
        }

        static void WriteResults(TdsWriter w, List<object> results, byte done)
        {
            foreach (object o in results)
            {
                if (o is ResultSet rs)
                {
                    w.Byte(0x81); w.UShort(rs.Columns.Count);
                    var types = rs.Columns.Select(c => TypeInfo.FromSqlType(c.Type)).ToList();
                    for (int i = 0; i < types.Count; i++)
                    {
                        if (types[i].Code == 0xE7 && rs.Rows.Any(row => row[i] is string s && s.Length > 4000)) types[i].MaxLen = 0xFFFF;
                        w.Int(0); w.UShort(0x0009); w.TypeInfo(types[i]); w.BVarChar(rs.Columns[i].Name);
                    }
                    foreach (object[] row in rs.Rows)
                    {
                        w.Byte(0xD1);
                        for (int i = 0; i < types.Count; i++) w.Value(types[i], row[i]);
                    }
                    w.Done(done, 0x0011, rs.Rows.Count);
                }
                else w.Done(done, 0x0011, (long)o);
            }
        }
    }

    public class TdsWriter
    {
        readonly MemoryStream s = new MemoryStream();
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public byte[] ToArray() => s.ToArray();
        public void Byte(byte b) => s.WriteByte(b);
        public void Bytes(byte[] b) => s.Write(b, 0, b.Length);
        public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void UShortBE(int v) { Byte((byte)(v >> 8)); Byte((byte)v); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string t) { Byte((byte)t.Length); Bytes(Encoding.Unicode.GetBytes(t)); }
        public void USVarChar(string t) { UShort(t.Length); Bytes(Encoding.Unicode.GetBytes(t)); }
        public void Done(byte token, int status, long count) { Byte(token); UShort(status); UShort(0); Long(count); }

        public void TypeInfo(TypeInfo t)
        {
            Byte(t.Code);
            switch (t.Code)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: Byte((byte)t.MaxLen); break;
                case 0x6A: case 0x6C: Byte(17); Byte(t.Precision); Byte(t.Scale); break;
                case 0x29: Byte(t.Scale); break;
                case 0x28: break;
                case 0xA5: case 0xAD: UShort(t.MaxLen); break;
                default: UShort(t.MaxLen); Bytes(Collation); break;
            }
        }

        public void Value(TypeInfo t, object v)
        {
            bool nul = v == null || v is DBNull;
            switch (t.Code)
            {
                case 0x26:
                    if (nul) { Byte(0); break; }
                    Byte((byte)t.MaxLen);
                    long l = Convert.ToInt64(v is string s0 && s0.Contains(".") ? Convert.ToDouble(s0, System.Globalization.CultureInfo.InvariantCulture) : v, System.Globalization.CultureInfo.InvariantCulture);
                    if (t.MaxLen == 8) Long(l); else if (t.MaxLen == 4) Int((int)l); else if (t.MaxLen == 2) UShort((short)l); else Byte((byte)l);
                    break;
                case 0x68:
                    if (nul) { Byte(0); break; }
                    Byte(1); Byte((byte)(Convert.ToBoolean(v is string sb ? (object)(sb == "1" || sb.ToLower() == "true") : v is bool ? v : Convert.ToInt64(v) != 0) ? 1 : 0));
                    break;
                case 0x6D:
                    if (nul) { Byte(0); break; }
                    Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                case 0x6A: case 0x6C:
                    {
                        if (nul) { Byte(0); break; }
                        decimal d = Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture), t.Scale, MidpointRounding.AwayFromZero);
                        System.Numerics.BigInteger n = new System.Numerics.BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, t.Scale));
                        byte[] mag = new byte[16];
                        byte[] nb = n.ToByteArray();
                        Buffer.BlockCopy(nb, 0, mag, 0, Math.Min(nb.Length, 16));
                        Byte(17); Byte((byte)(d < 0 ? 0 : 1)); Bytes(mag);
                        break;
                    }
                case 0x6F:
                    {
                        if (nul) { Byte(0); break; }
                        DateTime dt = AsDateTime(v);
                        Byte(8);
                        Int((dt.Date - new DateTime(1900, 1, 1)).Days);
                        Int((int)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                        break;
                    }
                case 0x28:
                    {
                        if (nul) { Byte(0); break; }
                        int days = (AsDateTime(v).Date - DateTime.MinValue).Days;
                        Byte(3); Byte((byte)days); Byte((byte)(days >> 8)); Byte((byte)(days >> 16));
                        break;
                    }
                case 0x29:
                    {
                        if (nul) { Byte(0); break; }
                        TimeSpan ts = v is TimeSpan tv ? tv : v is DateTime dtv ? dtv.TimeOfDay : TimeSpan.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        long units = ts.Ticks / (long)Math.Pow(10, 7 - t.Scale);
                        int len = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        Byte((byte)len);
                        for (int i = 0; i < len; i++) Byte((byte)(units >> (8 * i)));
                        break;
                    }
                case 0xA5: case 0xAD:
                    {
                        byte[] b = nul ? null : v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
                        if (t.MaxLen == 0xFFFF) Plp(b);
                        else if (b == null) UShort(0xFFFF);
                        else { UShort(b.Length); Bytes(b); }
                        break;
                    }
                default:
                    {
                        byte[] b = nul ? null : Encoding.Unicode.GetBytes(Text(v));
                        if (t.MaxLen == 0xFFFF) Plp(b);
                        else if (b == null) UShort(0xFFFF);
                        else { UShort(b.Length); Bytes(b); }
                        break;
                    }
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { Long(-1); return; }
            Long(b.Length);
            if (b.Length > 0) { Int(b.Length); Bytes(b); }
            Int(0);
        }

        public static string Text(object v)
        {
            if (v is double d) return d.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            if (v is decimal m) return m.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static DateTime AsDateTime(object v)
        {
            if (v is DateTime dt) return dt;
            return DateTime.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class TdsReader
    {
        readonly byte[] m;
        public int Pos;
        public TdsReader(byte[] m) { this.m = m; }
        public byte Byte() => m[Pos++];
        public int UShort() { int v = BitConverter.ToUInt16(m, Pos); Pos += 2; return v; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(m, Pos, chars * 2); Pos += chars * 2; return s; }
        byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(m, Pos, b, 0, n); Pos += n; return b; }

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(m, Pos); Pos += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = BitConverter.ToInt32(m, Pos); Pos += 4;
                if (n == 0) break;
                ms.Write(m, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }

        public void ReadParam(RpcParam p)
        {
            var t = p.Type = new TypeInfo { Code = Byte() };
            switch (t.Code)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        t.MaxLen = Byte();
                        int n = Byte();
                        if (n == 0) { p.Value = null; break; }
                        byte[] b = Take(n);
                        if (t.Code == 0x26) p.Value = n == 8 ? BitConverter.ToInt64(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : n == 2 ? BitConverter.ToInt16(b, 0) : (long)b[0];
                        else if (t.Code == 0x68) p.Value = (long)b[0];
                        else if (t.Code == 0x6D) p.Value = n == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0);
                        else
                            p.Value = n == 8 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)))
                                             : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                        break;
                    }
                case 0x6A: case 0x6C:
                    {
                        t.MaxLen = Byte(); t.Precision = Byte(); t.Scale = Byte();
                        int n = Byte();
                        if (n == 0) { p.Value = null; break; }
                        int sign = Byte();
                        byte[] mag = Take(n - 1);
                        var big = new System.Numerics.BigInteger(mag.Concat(new byte[] { 0 }).ToArray());
                        decimal d = (decimal)big / (decimal)Math.Pow(10, t.Scale);
                        p.Value = sign == 1 ? d : -d;
                        break;
                    }
                case 0x28:
                    {
                        int n = Byte();
                        if (n == 0) { p.Value = null; break; }
                        byte[] b = Take(3);
                        p.Value = DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
                        break;
                    }
                case 0x29:
                    {
                        t.Scale = Byte();
                        int n = Byte();
                        if (n == 0) { p.Value = null; break; }
                        byte[] b = Take(n);
                        long units = 0;
                        for (int i = 0; i < n; i++) units |= (long)b[i] << (8 * i);
                        p.Value = new TimeSpan(units * (long)Math.Pow(10, 7 - t.Scale));
                        break;
                    }
                case 0xA5: case 0xAD:
                    {
                        t.MaxLen = UShort();
                        if (t.MaxLen == 0xFFFF) { p.Value = Plp(); break; }
                        int n = UShort();
                        p.Value = n == 0xFFFF ? null : Take(n);
                        break;
                    }
                case 0xE7: case 0xA7:
                    {
                        t.MaxLen = UShort(); Take(5);
                        bool unicode = t.Code == 0xE7;
                        byte[] b;
                        if (t.MaxLen == 0xFFFF) b = Plp();
                        else { int n = UShort(); b = n == 0xFFFF ? null : Take(n); }
                        // VARCHAR values are decoded as UTF-8 and the collation bytes are ignored,
                        // whereas SQL Server uses the collation's code page.
                        p.Value = b == null ? null : unicode ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                        if (!unicode) { t.Code = 0xE7; }
                        break;
                    }
                case 0x63: case 0x22:
                    {
                        int n = BitConverter.ToInt32(m, Pos); Pos += 4;
                        if (t.Code != 0x22) Take(5);
                        int len = BitConverter.ToInt32(m, Pos); Pos += 4;
                        byte[] b = len == -1 ? null : Take(len);
                        p.Value = b == null ? null : t.Code == 0x22 ? (object)b : Encoding.Unicode.GetString(b);
                        t.Code = t.Code == 0x22 ? (byte)0xA5 : (byte)0xE7; t.MaxLen = 0xFFFF;
                        break;
                    }
                default:
                    // Types not listed above, such as uniqueidentifier, fail here with 8016,
                    // though SQL Server accepts them.
                    throw new TSqlException(8016, "Parameter type 0x" + t.Code.ToString("X2") + " is not supported by the stand-in.");
            }
        }
    }
}
