// Stand-in for Microsoft SQL Server, not SQL Server: writes TDS tokens (results, DONE, errors, ENVCHANGE) into a buffer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    // How a column or output parameter goes on the wire.
    sealed class Wire
    {
        public ColType T;
        public byte Tds;
        public int Len;        // max length in bytes (0xFFFF for PLP)
        public byte Prec, Scale;
        public bool Plp;
        public string Name = "";
        public bool Nullable = true;
    }

    sealed class TdsWriter
    {
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public readonly MemoryStream S = new MemoryStream();
        long lastDone = -1;

        public void B(int v) => S.WriteByte((byte)v);
        public void U16(int v) { B(v); B(v >> 8); }
        public void I32(int v) { U16(v); U16(v >> 16); }
        public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
        public void Bytes(byte[] b) => S.Write(b, 0, b.Length);
        public void BVar(string s) { s = s ?? ""; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVar(string s) { s = s ?? ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Done(int token, int status, int cmd, long count)
        {
            B(token); lastDone = S.Length; U16(status); U16(cmd); I64(count);
        }

        // Clears DONE_MORE on the last token when it is a DONE; else adds a final DONE.
        public void Finish(bool error)
        {
            if (lastDone >= 0 && lastDone == S.Length - 12)
            {
                byte[] buf = S.GetBuffer();
                buf[lastDone] = (byte)((buf[lastDone] & ~0x01) | (error ? 0x02 : 0));
            }
            else Done(0xFD, error ? 0x02 : 0, 0, 0);
        }

        public void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            B(0xE3); U16(1 + 1 + newValue.Length + 1 + oldValue.Length);
            B(type); B(newValue.Length); Bytes(newValue); B(oldValue.Length); Bytes(oldValue);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            newValue = newValue ?? ""; oldValue = oldValue ?? "";
            B(0xE3); U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            B(type); BVar(newValue); BVar(oldValue);
        }

        public void Message(Message m)
        {
            string text = m.Text ?? "", server = "STANDIN";
            // The server name is always STANDIN and the procedure name always empty here, while
            // SQL Server puts its own server name and, when the message comes from inside a
            // procedure, that procedure's name into these tokens.
            B(m.Class > 10 ? 0xAA : 0xAB);
            U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            I32(m.Number); B(m.State); B(m.Class); UsVar(text); BVar(server); BVar(""); I32(m.Line);
        }

        public void LoginAck()
        {
            string prog = "Microsoft SQL Server";
            B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
            B(1); B(0x74); B(0); B(0); B(4); BVar(prog); B(0x0F); B(0x00); B(0x07); B(0xD0);
        }

        // ---- result sets ----

        public static Wire Decide(ColType t, int length, byte prec, byte scale, IEnumerable<object> values)
        {
            var w = new Wire { T = t };
            switch (t)
            {
                case ColType.Int:
                case ColType.SmallInt:
                case ColType.TinyInt:
                case ColType.BigInt:
                    w.Tds = 0x26; w.Len = t == ColType.TinyInt ? 1 : t == ColType.SmallInt ? 2 : t == ColType.Int ? 4 : 8;
                    foreach (object v in values)
                    {
                        if (v == null || v is DBNull) continue;
                        long l;
                        try { l = Convert.ToInt64(TdsValues.To(ColType.BigInt, v)); } catch { continue; }
                        if ((w.Len == 1 && (l < 0 || l > 255)) || (w.Len == 2 && (l < short.MinValue || l > short.MaxValue)) || (w.Len == 4 && (l < int.MinValue || l > int.MaxValue)))
                        { w.Len = 8; w.T = ColType.BigInt; break; }
                    }
                    break;
                case ColType.Bit: w.Tds = 0x68; w.Len = 1; break;
                case ColType.Float: w.Tds = 0x6D; w.Len = 8; break;
                case ColType.Real: w.Tds = 0x6D; w.Len = 4; break;
                // Smalldatetime goes out here as an 8-byte datetime, while SQL Server sends
                // smalldatetime values in 4 bytes.
                case ColType.DateTime:
                case ColType.SmallDateTime: w.Tds = 0x6F; w.Len = 8; break;
                case ColType.Decimal:
                // Money goes out here as decimal(19,4), while SQL Server sends money columns with
                // its own money type.
                case ColType.Money:
                    w.Tds = 0x6A;
                    if (t == ColType.Money) { w.Prec = 19; w.Scale = 4; }
                    else if (prec > 0) { w.Prec = Math.Min(prec, (byte)38); w.Scale = Math.Min(scale, w.Prec); }
                    else
                    {
                        w.Prec = 38;
                        foreach (object v in values)
                        {
                            if (v == null || v is DBNull) continue;
                            try { w.Scale = Math.Max(w.Scale, (byte)Math.Min(10, (decimal.GetBits((decimal)TdsValues.To(ColType.Decimal, v))[3] >> 16) & 0xFF)); } catch { }
                        }
                    }
                    w.Len = w.Prec <= 9 ? 5 : w.Prec <= 19 ? 9 : w.Prec <= 28 ? 13 : 17;
                    break;
                default: // character types
                    bool nv = t == ColType.NVarChar;
                    w.Tds = nv ? (byte)0xE7 : (byte)0xA7;
                    int maxChars = nv ? 4000 : 8000;
                    // Text columns go out here as varchar(max) in PLP chunks, while SQL Server
                    // sends the older text type with a text pointer.
                    if (t == ColType.Text || length < 0 || length > maxChars) w.Plp = true;
                    else
                    {
                        int n = length > 0 ? length : 1, longest = 0;
                        foreach (object v in values)
                        {
                            if (v == null || v is DBNull) continue;
                            longest = Math.Max(longest, TdsValues.Str(v).Length);
                        }
                        if (longest > n) n = length > 0 || longest > maxChars ? maxChars : Math.Max(longest, 1);
                        if (longest > maxChars) w.Plp = true;
                        w.Len = nv ? n * 2 : n;
                    }
                    if (w.Plp) w.Len = 0xFFFF;
                    break;
            }
            return w;
        }

        public void TypeInfo(Wire w)
        {
            B(w.Tds);
            switch (w.Tds)
            {
                case 0x6A: B(w.Len); B(w.Prec); B(w.Scale); break;
                case 0xA7:
                case 0xE7: U16(w.Len); Bytes(Collation); break;
                default: B(w.Len); break;
            }
        }

        public void Value(Wire w, object v, int declaredLength)
        {
            if (v is DBNull) v = null;
            if (v != null) v = TdsValues.To(w.T == ColType.Text ? ColType.VarChar : w.T, v);
            switch (w.Tds)
            {
                case 0x26:
                    if (v == null) { B(0); break; }
                    long l = Convert.ToInt64(v);
                    B(w.Len);
                    for (int i = 0; i < w.Len; i++) B((int)(l >> (8 * i)));
                    break;
                case 0x68:
                    if (v == null) B(0); else { B(1); B((bool)v ? 1 : 0); }
                    break;
                case 0x6D:
                    if (v == null) { B(0); break; }
                    B(w.Len);
                    Bytes(w.Len == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case 0x6F:
                    if (v == null) { B(0); break; }
                    B(8);
                    DateTime dt = (DateTime)v;
                    int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    I32(days); I32((int)ticks);
                    break;
                case 0x6A:
                    if (v == null) { B(0); break; }
                    decimal d = Math.Round((decimal)v, w.Scale, MidpointRounding.AwayFromZero);
                    int[] bits = decimal.GetBits(d);
                    int sc = (bits[3] >> 16) & 0xFF;
                    BigInteger mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                    if (sc < w.Scale) mag *= BigInteger.Pow(10, w.Scale - sc);
                    B(w.Len); B(d < 0 ? 0 : 1);
                    byte[] mb = mag.ToByteArray();
                    for (int i = 0; i < w.Len - 1; i++) B(i < mb.Length ? mb[i] : 0);
                    break;
                default:
                    string s = (string)v;
                    if (s != null && w.T == ColType.Char && declaredLength > 0 && s.Length < declaredLength) s = s.PadRight(declaredLength);
                    byte[] data = s == null ? null : w.Tds == 0xE7 ? Encoding.Unicode.GetBytes(s) : TdsValues.Cp1252.GetBytes(s);
                    if (w.Plp)
                    {
                        if (data == null) { I64(-1); break; }
                        I64(data.Length);
                        if (data.Length > 0) { I32(data.Length); Bytes(data); }
                        I32(0);
                    }
                    else if (data == null) U16(0xFFFF);
                    else { U16(data.Length); Bytes(data); }
                    break;
            }
        }

        public void RowSet(RowSet rs)
        {
            var wires = new List<Wire>();
            for (int i = 0; i < rs.Columns.Count; i++)
            {
                Column c = rs.Columns[i];
                int idx = i;
                Wire w = Decide(c.Type, c.Length, c.Precision, c.Scale, Col(rs.Rows, idx));
                w.Name = c.Name; w.Nullable = c.Nullable;
                wires.Add(w);
            }
            B(0x81); U16(wires.Count);
            foreach (Wire w in wires)
            {
                I32(0); U16(w.Nullable ? 0x0001 | 0x0008 : 0x0008); TypeInfo(w); BVar(w.Name);
            }
            foreach (object[] row in rs.Rows)
            {
                B(0xD1);
                for (int i = 0; i < wires.Count; i++) Value(wires[i], i < row.Length ? row[i] : null, rs.Columns[i].Length);
            }
        }

        static IEnumerable<object> Col(List<object[]> rows, int i)
        {
            foreach (object[] r in rows) yield return i < r.Length ? r[i] : null;
        }

        public void ReturnValue(int ordinal, string name, Param p)
        {
            Wire w = Decide(p.Type, p.Length, p.Precision, p.Scale, new[] { p.Value });
            B(0xAC); U16(ordinal); BVar(name); B(0x01); I32(0); U16(0x0009); TypeInfo(w); Value(w, p.Value, p.Length);
        }
    }
}
