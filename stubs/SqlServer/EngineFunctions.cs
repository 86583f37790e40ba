// Stand-in for Microsoft SQL Server, not SQL Server: T-SQL types, value conversions and the
// scalar functions the engine registers on each session's SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    // A T-SQL type as the engine tracks it through expressions and tables.
    internal sealed class TT
    {
        public ColType T = ColType.NVarChar;
        public int Len = 4000;
        public byte P, S;
        public bool Unknown;
        public bool Identity;

        public static TT Of(ColType t, int len = 0, byte p = 0, byte s = 0) { return new TT { T = t, Len = len, P = p, S = s }; }
        public static TT Unk() { return new TT { Unknown = true }; }
        public static readonly TT IntT = Of(ColType.Int);

        public bool IsStr { get { return !Unknown && (T == ColType.Char || T == ColType.VarChar || T == ColType.NVarChar || T == ColType.Text); } }
        public bool IsDate { get { return !Unknown && (T == ColType.DateTime || T == ColType.SmallDateTime); } }
        public bool IsInt { get { return !Unknown && (T == ColType.Int || T == ColType.BigInt || T == ColType.SmallInt || T == ColType.TinyInt || T == ColType.Bit); } }
        public bool IsNum { get { return !Unknown && (IsInt || T == ColType.Decimal || T == ColType.Money || T == ColType.Float || T == ColType.Real); } }

        // The type as written in a CREATE TABLE (also the declared type kept by SQLite).
        public string Decl()
        {
            switch (T)
            {
                case ColType.Int: return "int";
                case ColType.BigInt: return "bigint";
                case ColType.SmallInt: return "smallint";
                case ColType.TinyInt: return "tinyint";
                case ColType.Bit: return "bit";
                case ColType.Decimal: return "decimal(" + (P == 0 ? 18 : P) + "," + S + ")";
                case ColType.Money: return "money";
                case ColType.Float: return "float";
                case ColType.Real: return "real";
                case ColType.Char: return "char(" + (Len == 0 ? 1 : Len) + ")";
                case ColType.VarChar: return "varchar(" + (Len == 0 ? 8000 : Len) + ")";
                case ColType.NVarChar: return "nvarchar(" + (Len == 0 ? 4000 : Len) + ")";
                case ColType.Text: return "text";
                case ColType.DateTime: return "datetime";
                case ColType.SmallDateTime: return "smalldatetime";
            }
            return "nvarchar(4000)";
        }

        // Parses a declared type ("varchar(50)", "decimal(10,2)", "INTEGER" for identity columns).
        public static TT Parse(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return Unk();
            string d = decl.Trim().ToLowerInvariant();
            if (d == "integer") return new TT { T = ColType.Int, Identity = true };
            string name = d; var args = new List<int>();
            int p = d.IndexOf('(');
            if (p >= 0)
            {
                name = d.Substring(0, p).Trim();
                foreach (var a in d.Substring(p + 1).TrimEnd(')').Split(','))
                {
                    string x = a.Trim();
                    if (x == "max") args.Add(-1); else { int v; int.TryParse(x, out v); args.Add(v); }
                }
            }
            return FromName(name, args);
        }

        public static TT FromName(string name, List<int> args)
        {
            int a0 = args.Count > 0 ? args[0] : 0, a1 = args.Count > 1 ? args[1] : 0;
            switch (name.ToLowerInvariant())
            {
                case "int": case "integer": return Of(ColType.Int);
                case "bigint": return Of(ColType.BigInt);
                case "smallint": return Of(ColType.SmallInt);
                case "tinyint": return Of(ColType.TinyInt);
                case "bit": return Of(ColType.Bit);
                case "decimal": case "numeric": return Of(ColType.Decimal, 0, (byte)(a0 == 0 ? 18 : a0), (byte)a1);
                case "money": case "smallmoney": return Of(ColType.Money, 0, 19, 4);
                case "float": return Of(ColType.Float);
                case "real": return Of(ColType.Real);
                // nchar maps to char and ntext to text here, so ByteLength counts one byte per
                // nchar character. SQL Server stores nchar as Unicode, at two bytes per character.
                case "char": case "nchar": return Of(ColType.Char, a0 == 0 ? (args.Count == 0 ? 30 : 1) : a0);
                // A varchar, nvarchar or char with no length always gets 30 in this stub. In SQL
                // Server that default applies only inside CAST and CONVERT; a column or variable
                // declared without a length gets 1.
                case "varchar": return Of(ColType.VarChar, args.Count == 0 ? 30 : a0);
                case "nvarchar": case "sysname": return Of(ColType.NVarChar, name == "sysname" ? 128 : (args.Count == 0 ? 30 : a0));
                case "text": case "ntext": return Of(ColType.Text, -1);
                // date and datetime2 become plain datetime here, so they keep a time part and the
                // 1753 lower year limit. In SQL Server, date holds no time and datetime2 reaches
                // back to year 1.
                case "datetime": case "date": case "datetime2": return Of(ColType.DateTime);
                case "smalldatetime": return Of(ColType.SmallDateTime);
                // uniqueidentifier becomes a 36-character nvarchar here, so its values are never
                // checked as GUIDs. SQL Server rejects strings that are not valid GUIDs.
                case "uniqueidentifier": return Of(ColType.NVarChar, 36);
            }
            return Of(ColType.NVarChar, 4000);
        }

        public TT Copy() { return (TT)MemberwiseClone(); }

        // syscolumns.xtype and byte length as SQL Server numbers them.
        public int XType()
        {
            switch (T)
            {
                case ColType.Int: return 56; case ColType.BigInt: return 127; case ColType.SmallInt: return 52;
                case ColType.TinyInt: return 48; case ColType.Bit: return 104; case ColType.Decimal: return 106;
                case ColType.Money: return 60; case ColType.Float: return 62; case ColType.Real: return 59;
                case ColType.Char: return 175; case ColType.VarChar: return 167; case ColType.NVarChar: return 231;
                case ColType.Text: return 35; case ColType.DateTime: return 61; case ColType.SmallDateTime: return 58;
            }
            return 231;
        }
        public int ByteLength()
        {
            switch (T)
            {
                case ColType.Int: return 4; case ColType.BigInt: return 8; case ColType.SmallInt: return 2;
                case ColType.TinyInt: return 1; case ColType.Bit: return 1; case ColType.Money: return 8;
                case ColType.Float: return 8; case ColType.Real: return 4; case ColType.DateTime: return 8; case ColType.SmallDateTime: return 4;
                case ColType.Decimal: return P <= 9 ? 5 : P <= 19 ? 9 : P <= 28 ? 13 : 17;
                case ColType.Char: case ColType.VarChar: return Len < 0 ? -1 : Len;
                case ColType.NVarChar: return Len < 0 ? -1 : Len * 2;
                case ColType.Text: return 16;
            }
            return 0;
        }
        public string TypeName()
        {
            string d = Decl(); int p = d.IndexOf('('); return p < 0 ? d : d.Substring(0, p);
        }
    }

    internal static class Fn
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public const string IsoFmt = "yyyy-MM-dd HH:mm:ss.fff";

        public static string Iso(DateTime d) { return d.ToString(IsoFmt, Inv); }

        static readonly Regex IsoRx = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
        public static bool LooksIso(string s) { return s != null && IsoRx.IsMatch(s); }

        static readonly string[] Months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };

        // A string (or number of days since 1900) read as a datetime; dmy says how a/b/c is ordered.
        public static DateTime? ToDate(object v, int style, string dateFormat)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return (DateTime)v;
            if (v is long || v is double || v is int || v is decimal)
                return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv));
            string s = Convert.ToString(v, Inv).Trim();
            if (s.Length == 0) return new DateTime(1900, 1, 1);
            DateTime r;
            if (LooksIso(s)) return DateTime.ParseExact(s, IsoFmt, Inv);
            string order = style == 101 || style == 1 || style == 110 ? "mdy" : style == 103 || style == 3 || style == 104 || style == 105 ? "dmy" : (dateFormat ?? "mdy");
            // split off a time part
            string datePart = s, timePart = "";
            var m = Regex.Match(s, @"^(\S+(?:\s+\S+\s+\S+)?)\s+(\d{1,2}:\d{2}(?::\d{2}(?:[\.:]\d{1,7})?)?\s*(?:[AaPp][Mm])?)$");
            var m2 = Regex.Match(s, @"^(.*?)[ T](\d{1,2}:\d{2}.*)$");
            if (m2.Success) { datePart = m2.Groups[1].Value.Trim(); timePart = m2.Groups[2].Value.Trim(); }
            else if (m.Success) { datePart = m.Groups[1].Value.Trim(); timePart = m.Groups[2].Value.Trim(); }
            int y = 0, mo = 0, d = 0;
            var g = Regex.Match(datePart, @"^(\d{4})(\d{2})(\d{2})$");
            if (g.Success) { y = int.Parse(g.Groups[1].Value); mo = int.Parse(g.Groups[2].Value); d = int.Parse(g.Groups[3].Value); }
            else if ((g = Regex.Match(datePart, @"^(\d{4})[-/\.](\d{1,2})[-/\.](\d{1,2})$")).Success)
            { y = int.Parse(g.Groups[1].Value); mo = int.Parse(g.Groups[2].Value); d = int.Parse(g.Groups[3].Value); }
            else if ((g = Regex.Match(datePart, @"^(\d{1,2})[-/\.](\d{1,2})[-/\.](\d{2,4})$")).Success)
            {
                int a = int.Parse(g.Groups[1].Value), b = int.Parse(g.Groups[2].Value); y = int.Parse(g.Groups[3].Value);
                if (y < 100) y += y < 50 ? 2000 : 1900;
                if (order == "dmy") { d = a; mo = b; } else { mo = a; d = b; }
            }
            else
            {
                // "Jan 1 2020", "1 Jan 2020", "January 1, 2020"
                var parts = datePart.Replace(",", " ").Split(new[] { ' ', '-', '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3)
                {
                    int mi = -1, idx = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        string pl = parts[i].ToLowerInvariant();
                        if (pl.Length >= 3 && Array.IndexOf(Months, pl.Substring(0, 3)) >= 0) { mi = Array.IndexOf(Months, pl.Substring(0, 3)); idx = i; }
                    }
                    if (mi >= 0)
                    {
                        var nums = new List<int>();
                        for (int i = 0; i < 3; i++) if (i != idx) { int n; if (!int.TryParse(parts[i], out n)) return null; nums.Add(n); }
                        mo = mi + 1;
                        if (nums[0] > 31) { y = nums[0]; d = nums[1]; } else { d = nums[0]; y = nums[1]; }
                    }
                }
                if (mo == 0)
                {
                    if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out r)) return r;
                    return null;
                }
            }
            if (mo < 1 || mo > 12 || d < 1 || y < 1753 || y > 9999 || d > DateTime.DaysInMonth(y, mo)) return null;
            var res = new DateTime(y, mo, d);
            if (timePart.Length > 0)
            {
                var t = Regex.Match(timePart, @"^(\d{1,2}):(\d{2})(?::(\d{2})(?:[\.:](\d{1,7}))?)?\s*([AaPp][Mm])?$");
                if (!t.Success) return null;
                int hh = int.Parse(t.Groups[1].Value), mm = int.Parse(t.Groups[2].Value), ss = t.Groups[3].Success ? int.Parse(t.Groups[3].Value) : 0;
                double frac = t.Groups[4].Success ? double.Parse("0." + t.Groups[4].Value, Inv) : 0;
                if (t.Groups[5].Success)
                {
                    bool pm = char.ToLowerInvariant(t.Groups[5].Value[0]) == 'p';
                    if (hh == 12) hh = 0;
                    if (pm) hh += 12;
                }
                if (hh > 23 || mm > 59 || ss > 59) return null;
                res = res.AddHours(hh).AddMinutes(mm).AddSeconds(ss).AddMilliseconds(Math.Round(frac * 1000));
            }
            return res;
        }

        public static string DateToString(DateTime d, int style)
        {
            switch (style)
            {
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 110: return d.ToString("MM-dd-yyyy", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 108: return d.ToString("HH:mm:ss", Inv);
                case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 121: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case 126: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
            }
            // Every style not listed above falls back to this default "mon dd yyyy hh:miAM" form.
            // SQL Server gives other formats for styles it supports but this stub lacks, such as
            // 102 (yyyy.mm.dd).
            string mon = CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(d.Month);
            int h = d.Hour % 12; if (h == 0) h = 12;
            return mon + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + h.ToString(Inv).PadLeft(2) + ":" + d.ToString("mm", Inv) + (d.Hour < 12 ? "AM" : "PM");
        }

        public static bool TryNumber(object v, out double d)
        {
            d = 0;
            if (v == null || v is DBNull) return false;
            if (v is long || v is double || v is int || v is decimal) { d = Convert.ToDouble(v, Inv); return true; }
            string s = Convert.ToString(v, Inv).Trim();
            if (s.Length == 0) return false;
            return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, Inv, out d);
        }

        public static object Num(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is long || v is double) return v;
            string s = Convert.ToString(v, Inv).Trim();
            long l; if (long.TryParse(s, NumberStyles.Integer, Inv, out l)) return l;
            double d; if (TryNumber(s, out d)) return d;
            return null;
        }

        public static int IsNumeric(object v)
        {
            if (v == null || v is DBNull) return 0;
            if (v is long || v is double) return 1;
            string s = Convert.ToString(v, Inv).Trim();
            if (s.Length == 0) return 0;
            if (s.StartsWith("$") || s.StartsWith("£") || s.StartsWith("€")) s = s.Substring(1);
            if (s == "." || s == "+" || s == "-") return 1;
            double d;
            return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, Inv, out d) ? 1 : 0;
        }

        public static string Str(object v)
        {
            if (v == null || v is DBNull) return null;
            // A double becomes its round-trip text with all its digits. SQL Server's default
            // float-to-string conversion keeps at most six significant digits and switches to
            // scientific notation for large values.
            if (v is double) return ((double)v).ToString("R", Inv);
            return Convert.ToString(v, Inv);
        }

        static DateTime AddPart(DateTime d, string part, double n)
        {
            switch (NormPart(part))
            {
                case "year": return d.AddYears((int)n);
                case "quarter": return d.AddMonths((int)n * 3);
                case "month": return d.AddMonths((int)n);
                case "week": return d.AddDays(7 * (int)n);
                case "hour": return d.AddHours((int)n);
                case "minute": return d.AddMinutes((int)n);
                case "second": return d.AddSeconds((int)n);
                case "millisecond": return d.AddMilliseconds((int)n);
                default: return d.AddDays((int)n);
            }
        }

        public static string NormPart(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "wk": case "ww": case "week": return "week";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                case "dw": case "weekday": case "w": return "weekday";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                default: return "day";
            }
        }

        static long DiffPart(string part, DateTime a, DateTime b)
        {
            switch (NormPart(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3);
                case "month": return (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month);
                case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)Math.Floor((new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours);
                case "minute": return (long)Math.Floor((b.AddSeconds(-b.Second).AddMilliseconds(-b.Millisecond) - a.AddSeconds(-a.Second).AddMilliseconds(-a.Millisecond)).TotalMinutes);
                case "second": return (long)Math.Floor((b.AddMilliseconds(-b.Millisecond) - a.AddMilliseconds(-a.Millisecond)).TotalSeconds);
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        static object DatePartOf(string part, DateTime d)
        {
            switch (NormPart(part))
            {
                case "year": return (long)d.Year;
                case "quarter": return (long)((d.Month - 1) / 3 + 1);
                case "month": return (long)d.Month;
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                case "millisecond": return (long)d.Millisecond;
                // Sunday is always 1 here. In SQL Server the weekday number, and the week number
                // below, follow SET DATEFIRST; Sunday = 1 is only the us_english default.
                case "weekday": return (long)d.DayOfWeek + 1;
                case "dayofyear": return (long)d.DayOfYear;
                case "week": return (long)CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                default: return (long)d.Day;
            }
        }

        public static string Like2Regex(string pattern)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '%') sb.Append(".*");
                else if (c == '_') sb.Append('.');
                else if (c == '[')
                {
                    int j = pattern.IndexOf(']', i + 1);
                    if (j < 0) { sb.Append("\\["); continue; }
                    string inner = pattern.Substring(i + 1, j - i - 1);
                    if (inner.StartsWith("^")) sb.Append("[^" + Regex.Escape(inner.Substring(1)).Replace("\\-", "-") + "]");
                    else sb.Append("[" + Regex.Escape(inner).Replace("\\-", "-") + "]");
                    i = j;
                }
                else sb.Append(Regex.Escape(c.ToString()));
            }
            return sb.Append("$").ToString();
        }

        // The functions each session's connection gets; s gives the session state they need.
        public static void Register(SqliteConnection c, Session s)
        {
            c.CreateCollation("TSQLCI", (a, b) => string.Compare((a ?? "").TrimEnd(' '), (b ?? "").TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            c.CreateFunction("tsql_todate", (object v, object style) =>
            {
                var d = ToDate(v, style == null ? 0 : Convert.ToInt32(style, Inv), s.DateFormat);
                if (d == null && v != null && !(v is DBNull) && !(v is string && ((string)v).Trim().Length == 0))
                    throw new TsqlError(241, "Conversion failed when converting date and/or time from character string.");
                return d == null ? null : (object)Iso(d.Value);
            }, false);
            c.CreateFunction("tsql_isdate", (object v) => (v == null || v is long || v is double) ? 0L : (ToDate(v, 0, s.DateFormat) != null ? 1L : 0L), false);
            c.CreateFunction<object>("tsql_subquery_rows", () => throw new TsqlError(512, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression."), false);
            c.CreateFunction("tsql_isnumeric", (object v) => (long)IsNumeric(v), true);
            c.CreateFunction("tsql_num", (object v) => Num(v), true);
            c.CreateFunction("tsql_tobit", (object v) =>
            {
                if (v == null) return (object)null;
                if (v is long) return (long)v != 0 ? 1L : 0L;
                if (v is double) return (double)v != 0 ? 1L : 0L;
                string t = Convert.ToString(v, Inv).Trim();
                if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                if (t.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                double d; if (TryNumber(t, out d)) return d != 0 ? 1L : 0L;
                throw new TsqlError(245, "Conversion failed when converting the varchar value '" + t + "' to data type bit.");
            }, true);
            c.CreateFunction("tsql_toint", (object v) =>
            {
                if (v == null) return null;
                if (v is long) return v;
                if (v is double) return (object)(long)Math.Truncate((double)v);
                string t = Convert.ToString(v, Inv).Trim();
                long l; if (long.TryParse(t, NumberStyles.Integer, Inv, out l)) return l;
                // A datetime string becomes whole days since 1900 by truncation, so any time of
                // day drops away. SQL Server rounds when casting datetime to int, so a time after
                // noon counts as the next day.
                if (LooksIso(t)) return (long)(DateTime.ParseExact(t, IsoFmt, Inv) - new DateTime(1900, 1, 1)).TotalDays;
                throw new TsqlError(245, "Conversion failed when converting the varchar value '" + t + "' to data type int.");
            }, true);
            c.CreateFunction("tsql_tonum", (object v) =>
            {
                if (v == null) return null;
                if (v is long || v is double) return v;
                object n = Num(v); if (n != null) return n;
                string t = Convert.ToString(v, Inv).Trim();
                throw new TsqlError(8114, "Error converting data type varchar to numeric.");
            }, true);
            c.CreateFunction("tsql_datestr", (object v, object style) =>
            {
                if (v == null) return null;
                var d = ToDate(v, 0, s.DateFormat);
                if (d == null) return Str(v);
                return DateToString(d.Value, style == null ? 0 : Convert.ToInt32(style, Inv));
            }, true);
            c.CreateFunction("tsql_str", (object v) => Str(v), true);
            c.CreateFunction("tsql_add", (object a, object b) =>
            {
                if (a == null || b == null) return (object)null;
                bool an = a is long || a is double, bn = b is long || b is double;
                if (!an && !bn) return (object)(Str(a) + Str(b));
                if (an && bn) { if (a is long && b is long) return (long)a + (long)b; return Convert.ToDouble(a, Inv) + Convert.ToDouble(b, Inv); }
                string str = an ? Str(b) : Str(a); object num = an ? a : b;
                if (LooksIso(str)) return Iso(DateTime.ParseExact(str, IsoFmt, Inv).AddDays(Convert.ToDouble(num, Inv)));
                object sn = Num(str);
                if (sn == null) throw new TsqlError(245, "Conversion failed when converting the varchar value '" + str + "' to data type int.");
                if (sn is long && num is long) return (long)sn + (long)num;
                return Convert.ToDouble(sn, Inv) + Convert.ToDouble(num, Inv);
            }, true);
            c.CreateFunction("tsql_len", (object v) => v == null ? null : (object)(long)Str(v).TrimEnd(' ').Length, true);
            c.CreateFunction("tsql_left", (object v, object n) =>
            {
                if (v == null || n == null) return null; string t = Str(v); int k = Convert.ToInt32(n, Inv);
                if (k < 0) throw new TsqlError(536, "Invalid length parameter passed to the left function.");
                return k >= t.Length ? t : t.Substring(0, k);
            }, true);
            c.CreateFunction("tsql_right", (object v, object n) =>
            {
                if (v == null || n == null) return null; string t = Str(v); int k = Convert.ToInt32(n, Inv);
                if (k < 0) throw new TsqlError(536, "Invalid length parameter passed to the right function.");
                return k >= t.Length ? t : t.Substring(t.Length - k);
            }, true);
            c.CreateFunction("tsql_substring", (object v, object st, object n) =>
            {
                if (v == null || st == null || n == null) return null; string t = Str(v);
                long a = Convert.ToInt64(st, Inv), k = Convert.ToInt64(n, Inv);
                if (k < 0) throw new TsqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
                long from = a, to = a + k; // [from, to) in 1-based
                if (from < 1) from = 1;
                if (to > t.Length + 1) to = t.Length + 1;
                if (to <= from) return "";
                return t.Substring((int)from - 1, (int)(to - from));
            }, true);
            c.CreateFunction("tsql_charindex", (object f, object v, object st) =>
            {
                if (f == null || v == null) return (object)null; string t = Str(v), x = Str(f);
                int start = st == null ? 0 : Math.Max(0, Convert.ToInt32(st, Inv) - 1);
                if (start > t.Length) return 0L;
                if (x.Length == 0) return 0L;
                return (long)(t.IndexOf(x, start, StringComparison.OrdinalIgnoreCase) + 1);
            }, true);
            c.CreateFunction("tsql_replace", (object v, object f, object r) =>
            {
                if (v == null || f == null || r == null) return null; string x = Str(f);
                if (x.Length == 0) return Str(v);
                return Regex.Replace(Str(v), Regex.Escape(x), Str(r).Replace("$", "$$"), RegexOptions.IgnoreCase);
            }, true);
            c.CreateFunction("tsql_reverse", (object v) => { if (v == null) return null; var a = Str(v).ToCharArray(); Array.Reverse(a); return new string(a); }, true);
            c.CreateFunction("tsql_upper", (object v) => v == null ? null : Str(v).ToUpperInvariant(), true);
            c.CreateFunction("tsql_lower", (object v) => v == null ? null : Str(v).ToLowerInvariant(), true);
            c.CreateFunction("tsql_ltrim", (object v) => v == null ? null : Str(v).TrimStart(' '), true);
            c.CreateFunction("tsql_rtrim", (object v) => v == null ? null : Str(v).TrimEnd(' '), true);
            // A negative count gives an empty string here through Math.Max. SQL Server's SPACE
            // returns NULL for a negative count.
            c.CreateFunction("tsql_space", (object n) => n == null ? null : new string(' ', Math.Max(0, Convert.ToInt32(n, Inv))), true);
            c.CreateFunction("tsql_replicate", (object v, object n) =>
            {
                if (v == null || n == null) return null; var sb = new StringBuilder();
                // A zero or negative count runs the loop no times and gives an empty string. SQL
                // Server's REPLICATE returns NULL when the count is negative.
                for (int i = 0; i < Convert.ToInt32(n, Inv); i++) sb.Append(Str(v)); return sb.ToString();
            }, true);
            // Any int is cast straight to a UTF-16 char here. SQL Server's CHAR returns NULL for
            // codes outside 0 to 255.
            c.CreateFunction("tsql_char", (object n) => n == null ? null : ((char)Convert.ToInt32(n, Inv)).ToString(), true);
            c.CreateFunction("tsql_ascii", (object v) => { if (v == null) return null; string t = Str(v); return t.Length == 0 ? null : (object)(long)t[0]; }, true);
            c.CreateFunction("tsql_getdate", () => Iso(DateTime.Now), false);
            c.CreateFunction("tsql_dateadd", (object part, object n, object d) =>
            {
                if (n == null || d == null) return null;
                var dt = ToDate(d, 0, s.DateFormat); if (dt == null) return null;
                return Iso(AddPart(dt.Value, Str(part), Convert.ToDouble(n, Inv)));
            }, true);
            c.CreateFunction("tsql_datediff", (object part, object a, object b) =>
            {
                if (a == null || b == null) return null;
                var da = ToDate(a, 0, s.DateFormat); var db = ToDate(b, 0, s.DateFormat);
                if (da == null || db == null) return null;
                return (object)DiffPart(Str(part), da.Value, db.Value);
            }, true);
            c.CreateFunction("tsql_datepart", (object part, object d) =>
            {
                if (d == null) return null; var dt = ToDate(d, 0, s.DateFormat); if (dt == null) return null;
                return DatePartOf(Str(part), dt.Value);
            }, true);
            c.CreateFunction("tsql_datename", (object part, object d) =>
            {
                if (d == null) return null; var dt = ToDate(d, 0, s.DateFormat); if (dt == null) return null;
                string p = NormPart(Str(part));
                if (p == "month") return dt.Value.ToString("MMMM", Inv);
                if (p == "weekday") return dt.Value.ToString("dddd", Inv);
                return Str(DatePartOf(p, dt.Value));
            }, true);
            c.CreateFunction("tsql_ceil", (object v) => v == null ? null : (object)(long)Math.Ceiling(Convert.ToDouble(v, Inv)), true);
            c.CreateFunction("tsql_floor", (object v) => v == null ? null : (object)Math.Floor(Convert.ToDouble(v, Inv)), true);
            // Rounding goes through Math.Round with a digit count, which throws for a negative
            // count and ignores any third argument. SQL Server's ROUND accepts a negative length,
            // rounding left of the decimal point, and has an optional truncate argument.
            c.CreateFunction("tsql_round", (object v, object n) => v == null ? null : (object)Math.Round(Convert.ToDouble(v, Inv), n == null ? 0 : Convert.ToInt32(n, Inv), MidpointRounding.AwayFromZero), true);
            c.CreateFunction("tsql_getvar", (string name) => s.GetVarRaw(name), false);
            c.CreateFunction("tsql_setvar", (string name, object v) => { s.SetVarRaw(name, v); return 1L; }, false);
            c.CreateFunction("tsql_like", (object v, object p) =>
            {
                if (v == null || p == null) return (object)null;
                return Regex.IsMatch(Str(v), Like2Regex(Str(p)), RegexOptions.IgnoreCase | RegexOptions.Singleline) ? 1L : 0L;
            }, true);
            c.CreateFunction("tsql_object_id", (object n, object t) => n == null ? null : s.ObjectId(Str(n), t == null ? null : Str(t)), false);
            c.CreateFunction("tsql_object_name", (object id) => id == null ? null : s.ObjectName(Convert.ToInt64(id, Inv)), false);
            c.CreateFunction("tsql_db_id", (object n) => s.DbId(n == null ? null : Str(n)), false);
            c.CreateFunction("tsql_db_name", (object n) => s.DbName(n == null ? (long?)null : Convert.ToInt64(n, Inv)), false);
            c.CreateFunction("tsql_ident_current", (object n) => n == null ? null : s.IdentCurrent(Str(n)), false);
            c.CreateFunction("tsql_serverproperty", (object n) => s.ServerProperty(Str(n)), false);
            c.CreateFunction("tsql_objectproperty", (object id, object p) => id == null ? null : s.ObjectProperty(Convert.ToInt64(id, Inv), Str(p)), false);
            // Only a NULL or 1 argument gives "dbo"; every other id gives NULL here. In SQL
            // Server, USER_NAME() with no argument names the current user and other ids name their
            // database users.
            c.CreateFunction("tsql_user_name", (object id) => (id == null || Convert.ToInt64(id, Inv) == 1) ? "dbo" : (object)null, false);
        }
    }

    // An error to report to the client as SQL Server would (number, text).
    internal sealed class TsqlError : Exception
    {
        public int Number;
        public byte Class = 16;
        public TsqlError(int number, string text) : base(text) { Number = number; TsqlErrorHolder.Last = this; }
    }
}
