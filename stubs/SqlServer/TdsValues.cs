// Stand-in for Microsoft SQL Server, not SQL Server: converts values between .NET types and the column types,
// reads TDS request data and RPC parameters, and parses sp_executesql parameter declarations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Converts request values to the .NET types the contract uses, reads RPC parameters from TDS
    /// data and parses sp_executesql declarations. SQL Server keeps binary, uniqueidentifier and
    /// the date and time types distinct, but here several of them become character types or
    /// DateTime.
    /// </summary>
    static class TdsValues
    {
        static Encoding cp1252;
        public static Encoding Cp1252 => cp1252 ?? (cp1252 = Encoding.GetEncoding(1252));
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string Str(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case bool b: return b ? "1" : "0";
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case byte[] bytes: return Cp1252.GetString(bytes);
                default: return Convert.ToString(v, Inv);
            }
        }

        static decimal Dec(object v)
        {
            if (v is string s) return decimal.Parse(s.Trim(), NumberStyles.Float, Inv);
            if (v is bool b) return b ? 1 : 0;
            if (v is DateTime d) return (decimal)(d - new DateTime(1900, 1, 1)).TotalDays;
            return Convert.ToDecimal(v, Inv);
        }

        // A value as the .NET type the contract uses for the column type.
        public static object To(ColType t, object v)
        {
            if (v == null || v is DBNull) return null;
            switch (t)
            {
                // A string such as "1.5" is accepted here and truncated toward zero to 1; SQL
                // Server refuses to convert such a string to an integer type.
                case ColType.Int: return v is int ? v : (object)(int)Math.Round(Dec(v), MidpointRounding.ToZero);
                case ColType.BigInt: return v is long ? v : (object)(long)Math.Round(Dec(v), MidpointRounding.ToZero);
                case ColType.SmallInt: return v is short ? v : (object)(short)Math.Round(Dec(v), MidpointRounding.ToZero);
                case ColType.TinyInt: return v is byte ? v : (object)(byte)Math.Round(Dec(v), MidpointRounding.ToZero);
                case ColType.Bit:
                    if (v is bool) return v;
                    if (v is string s)
                    {
                        s = s.Trim();
                        if (bool.TryParse(s, out bool b)) return b;
                        return Dec(s) != 0;
                    }
                    return Dec(v) != 0;
                case ColType.Decimal:
                case ColType.Money: return v is decimal ? v : (object)Dec(v);
                case ColType.Float:
                    if (v is double) return v;
                    if (v is string fs) return double.Parse(fs.Trim(), NumberStyles.Float, Inv);
                    if (v is DateTime) return (double)Dec(v);
                    return Convert.ToDouble(v, Inv);
                case ColType.Real:
                    if (v is float) return v;
                    return (float)(double)To(ColType.Float, v);
                case ColType.DateTime:
                case ColType.SmallDateTime:
                    if (v is DateTime) return v;
                    if (v is string ds) return DateTime.Parse(ds.Trim(), Inv);
                    return new DateTime(1900, 1, 1).AddDays((double)Dec(v));
                default:
                    return Str(v);
            }
        }

        // Type name (as in a declaration such as "decimal(3,2)") to column type.
        public static void ParseTypeName(string spec, Param p)
        {
            spec = spec.Trim();
            string name = spec, args = null;
            int paren = spec.IndexOf('(');
            if (paren >= 0) { name = spec.Substring(0, paren).Trim(); args = spec.Substring(paren + 1).TrimEnd(')', ' '); }
            name = name.ToLowerInvariant().Trim('[', ']');
            string[] a = args == null ? new string[0] : args.Split(',');
            int n = a.Length > 0 ? (a[0].Trim().Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(a[0].Trim(), Inv)) : 0;
            p.Length = 0; p.Precision = 0; p.Scale = 0;
            switch (name)
            {
                case "int": p.Type = ColType.Int; break;
                case "bigint": p.Type = ColType.BigInt; break;
                case "smallint": p.Type = ColType.SmallInt; break;
                case "tinyint": p.Type = ColType.TinyInt; break;
                case "bit": p.Type = ColType.Bit; break;
                case "decimal":
                case "numeric":
                    p.Type = ColType.Decimal; p.Precision = (byte)(a.Length > 0 ? n : 18); p.Scale = (byte)(a.Length > 1 ? int.Parse(a[1].Trim(), Inv) : 0); break;
                case "money":
                // smallmoney gets money's precision of 19 here; in SQL Server its precision is 10.
                case "smallmoney": p.Type = ColType.Money; p.Precision = 19; p.Scale = 4; break;
                case "float": p.Type = ColType.Float; break;
                case "real": p.Type = ColType.Real; break;
                case "datetime":
                case "datetime2":
                case "date":
                case "time":
                case "datetimeoffset": p.Type = ColType.DateTime; break;
                case "smalldatetime": p.Type = ColType.SmallDateTime; break;
                case "char": p.Type = ColType.Char; p.Length = a.Length > 0 ? n : 1; break;
                case "varchar":
                case "binary":
                // Declared binary and varbinary parameters become VarChar here, so To turns their
                // bytes into a code page 1252 string; SQL Server keeps them binary.
                case "varbinary": p.Type = ColType.VarChar; p.Length = a.Length > 0 ? n : 1; break;
                case "text":
                case "image": p.Type = ColType.Text; p.Length = -1; break;
                case "ntext": p.Type = ColType.NVarChar; p.Length = -1; break;
                case "nchar":
                case "nvarchar": p.Type = ColType.NVarChar; p.Length = a.Length > 0 ? n : 1; break;
                // An unknown type name becomes nvarchar(4000) here, while SQL Server rejects a
                // declaration whose type it cannot find.
                default: p.Type = ColType.NVarChar; p.Length = 4000; break;
            }
        }

        // "@p nvarchar(5),@q int,@m decimal(3,2) output" to parameters (no values).
        public static List<Param> ParseDeclarations(string decl)
        {
            var list = new List<Param>();
            if (string.IsNullOrWhiteSpace(decl)) return list;
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < decl.Length; i++)
            {
                if (decl[i] == '(') depth++;
                else if (decl[i] == ')') depth--;
                else if (decl[i] == ',' && depth == 0) { parts.Add(decl.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(decl.Substring(start));
            foreach (string raw in parts)
            {
                string s = raw.Trim();
                if (s.Length == 0) continue;
                int sp = 0;
                while (sp < s.Length && !char.IsWhiteSpace(s[sp])) sp++;
                var p = new Param { Name = s.Substring(0, sp) };
                string rest = s.Substring(sp).Trim();
                string lower = rest.ToLowerInvariant();
                if (lower.EndsWith(" output") || lower.EndsWith(" out"))
                {
                    p.Output = true;
                    rest = rest.Substring(0, rest.LastIndexOf(' ')).Trim();
                }
                if (rest.StartsWith("as ", StringComparison.OrdinalIgnoreCase)) rest = rest.Substring(3);
                int eq = rest.IndexOf('=');
                if (eq >= 0) rest = rest.Substring(0, eq);
                ParseTypeName(rest, p);
                list.Add(p);
            }
            return list;
        }
    }

    // Reads the little-endian data of a TDS request.
    sealed class TdsReader
    {
        readonly byte[] d;
        public int Pos;
        public TdsReader(byte[] data, int pos) { d = data; Pos = pos; }
        public bool More => Pos < d.Length;
        public int Peek => d[Pos];
        public byte U8() => d[Pos++];
        public int U16() { int v = d[Pos] | d[Pos + 1] << 8; Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVar() => Unicode(U8());
        public string UsVar() => Unicode(U16());

        // Skips ALL_HEADERS at the start of a batch, RPC or transaction request.
        public static int SkipAllHeaders(byte[] data)
        {
            if (data.Length >= 4)
            {
                int total = BitConverter.ToInt32(data, 0);
                if (total >= 4 && total <= data.Length) return total;
            }
            return 0;
        }

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new System.IO.MemoryStream();
            while (true)
            {
                int n = I32();
                if (n == 0) break;
                ms.Write(d, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }

        static DateTime Base1900 => new DateTime(1900, 1, 1);

        // One RPC parameter: name, status, TYPE_INFO and value.
        public Param Param(out bool output)
        {
            var p = new Param { Name = BVar() };
            int status = U8();
            output = (status & 0x01) != 0;
            p.Output = output;
            int tds = U8();
            int len = 0;
            bool plp = false, unicode = false;
            switch (tds)
            {
                // fixed length
                case 0x1F: p.Type = ColType.Int; return p;
                case 0x30: p.Type = ColType.TinyInt; p.Value = U8(); return p;
                case 0x32: p.Type = ColType.Bit; p.Value = U8() != 0; return p;
                case 0x34: p.Type = ColType.SmallInt; p.Value = (short)U16(); return p;
                case 0x38: p.Type = ColType.Int; p.Value = I32(); return p;
                case 0x7F: p.Type = ColType.BigInt; p.Value = I64(); return p;
                case 0x3B: p.Type = ColType.Real; p.Value = BitConverter.ToSingle(Bytes(4), 0); return p;
                case 0x3E: p.Type = ColType.Float; p.Value = BitConverter.ToDouble(Bytes(8), 0); return p;
                case 0x3C: p.Type = ColType.Money; p.Precision = 19; p.Scale = 4; p.Value = Money8(); return p;
                case 0x7A: p.Type = ColType.Money; p.Precision = 19; p.Scale = 4; p.Value = I32() / 10000m; return p;
                case 0x3D: p.Type = ColType.DateTime; p.Value = DateTime8(); return p;
                case 0x3A: p.Type = ColType.SmallDateTime; { int days = U16(), mins = U16(); p.Value = Base1900.AddDays(days).AddMinutes(mins); } return p;
                // byte length
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6E:
                case 0x6F:
                case 0x24:
                    len = U8();
                    p.Type = tds == 0x26 ? (len == 1 ? ColType.TinyInt : len == 2 ? ColType.SmallInt : len == 4 ? ColType.Int : ColType.BigInt)
                        : tds == 0x68 ? ColType.Bit : tds == 0x6D ? (len == 4 ? ColType.Real : ColType.Float)
                        : tds == 0x6E ? ColType.Money : tds == 0x6F ? (len == 4 ? ColType.SmallDateTime : ColType.DateTime) : ColType.NVarChar;
                    if (p.Type == ColType.Money) { p.Precision = 19; p.Scale = 4; }
                    if (tds == 0x24) p.Length = 36;
                    {
                        int n = U8();
                        if (n == 0) return p;
                        int start = Pos;
                        switch (tds)
                        {
                            case 0x26: p.Value = n == 1 ? (object)U8() : n == 2 ? (object)(short)U16() : n == 4 ? (object)I32() : I64(); break;
                            case 0x68: p.Value = U8() != 0; break;
                            case 0x6D: p.Value = n == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0); break;
                            case 0x6E: p.Value = n == 4 ? I32() / 10000m : Money8(); break;
                            case 0x6F:
                                if (n == 4) { int days = U16(), mins = U16(); p.Value = Base1900.AddDays(days).AddMinutes(mins); }
                                else p.Value = DateTime8();
                                break;
                            // A uniqueidentifier is passed on as an upper-case string of type
                            // NVarChar, not as a GUID as SQL Server keeps it.
                            case 0x24: p.Value = new Guid(Bytes(16)).ToString().ToUpperInvariant(); break;
                        }
                        Pos = start + n;
                    }
                    return p;
                case 0x37:
                case 0x3F:
                case 0x6A:
                case 0x6C:
                    {
                        U8(); p.Type = ColType.Decimal; p.Precision = U8(); p.Scale = U8();
                        int n = U8();
                        if (n == 0) return p;
                        int sign = U8();
                        byte[] m = Bytes(n - 1);
                        var mag = new byte[16];
                        // Only the low 12 bytes of the magnitude are used and the scale is capped
                        // at 28. SQL Server holds decimals of up to 38 digits, so larger values
                        // lose their high bytes here.
                        Array.Copy(m, mag, Math.Min(16, m.Length));
                        int lo = BitConverter.ToInt32(mag, 0), mid = BitConverter.ToInt32(mag, 4), hi = BitConverter.ToInt32(mag, 8);
                        p.Value = new decimal(lo, mid, hi, sign == 0, Math.Min(p.Scale, (byte)28));
                        return p;
                    }
                case 0x28: // DATEN
                    {
                        p.Type = ColType.DateTime;
                        int n = U8();
                        if (n == 0) return p;
                        p.Value = new DateTime(1, 1, 1).AddDays(U24());
                        return p;
                    }
                case 0x29: // TIMEN
                case 0x2A: // DATETIME2N
                case 0x2B: // DATETIMEOFFSETN
                    {
                        p.Type = ColType.DateTime;
                        int scale = U8();
                        int n = U8();
                        if (n == 0) return p;
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        byte[] tb = Bytes(tl);
                        long t = 0;
                        for (int i = tl - 1; i >= 0; i--) t = (t << 8) | tb[i];
                        for (int i = scale; i < 7; i++) t *= 10;
                        DateTime dt = new DateTime(1900, 1, 1);
                        if (tds != 0x29) dt = new DateTime(1, 1, 1).AddDays(U24());
                        p.Value = dt.AddTicks(t);
                        // The offset of a datetimeoffset is read past and dropped. Because date,
                        // time, datetime2 and datetimeoffset all arrive as DateTime, the engine
                        // cannot tell them apart as SQL Server can.
                        if (tds == 0x2B) U16();
                        return p;
                    }
                // ushort length
                case 0xA5:
                case 0xAD:
                    len = U16(); p.Type = ColType.VarChar; plp = len == 0xFFFF; p.Length = plp ? -1 : len;
                    break;
                case 0xA7:
                case 0xAF:
                    // The five collation bytes are skipped, and non-Unicode text below is always
                    // decoded as code page 1252. SQL Server reads such bytes by the code page of
                    // the collation the client sent.
                    len = U16(); Bytes(5); p.Type = tds == 0xAF ? ColType.Char : ColType.VarChar; plp = len == 0xFFFF; p.Length = plp ? -1 : len;
                    break;
                case 0xE7:
                case 0xEF:
                    len = U16(); Bytes(5); p.Type = ColType.NVarChar; unicode = true; plp = len == 0xFFFF; p.Length = plp ? -1 : len / 2;
                    break;
                // long length
                case 0x23:
                case 0x63:
                case 0x22:
                    {
                        I32();
                        if (tds != 0x22) Bytes(5);
                        p.Type = tds == 0x63 ? ColType.NVarChar : ColType.Text; p.Length = -1;
                        unicode = tds == 0x63;
                        int n = I32();
                        if (n == -1) return p;
                        byte[] b = Bytes(n);
                        p.Value = tds == 0x22 ? (object)b : unicode ? Encoding.Unicode.GetString(b) : TdsValues.Cp1252.GetString(b);
                        return p;
                    }
                default:
                    throw new NotSupportedException("parameter type 0x" + tds.ToString("X2") + " is not supported by this stand-in");
            }
            byte[] data;
            if (plp) data = Plp();
            else
            {
                int n = U16();
                data = n == 0xFFFF ? null : Bytes(n);
            }
            if (data != null)
            {
                if (tds == 0xA5 || tds == 0xAD) p.Value = data;
                else p.Value = unicode ? Encoding.Unicode.GetString(data) : TdsValues.Cp1252.GetString(data);
            }
            return p;
        }

        int U24() { int v = d[Pos] | d[Pos + 1] << 8 | d[Pos + 2] << 16; Pos += 3; return v; }

        decimal Money8()
        {
            long hi = I32(); uint lo = (uint)I32();
            return ((hi << 32) | lo) / 10000m;
        }

        DateTime DateTime8()
        {
            int days = I32(); uint ticks = (uint)I32();
            return Base1900.AddDays(days).AddMilliseconds((long)(ticks / 0.3 + 0.5));
        }
    }
}
