// Stand-in for Microsoft SQL Server, not SQL Server: one client connection. Reads TDS packets, plain or inside
// MARS (SMP) sessions, answers PRELOGIN and LOGIN7, and hands batches, RPCs and transaction requests to the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Reads one client's TDS packets, plain or inside MARS sessions, gathers each request from its
    /// packets and answers it in full before reading the next, with every engine call under one
    /// lock shared by all connections. SQL Server can run a request while it still reads from the
    /// connection and can cancel that request, but here an attention request only gets an
    /// acknowledging DONE after the request it targets has finished.
    /// </summary>
    sealed class TdsConnection
    {
        sealed class Channel
        {
            public int Id;                 // SMP session id, -1 without MARS
            public uint SendSeq, RecvSeq;
            public MemoryStream Msg;       // the request being assembled
            public int Type, Status;       // of its first packet
        }

        readonly TcpClient client;
        readonly Stream net;
        readonly IEngine engine;
        // Serialises engine calls: the SMP sessions of a connection share one ISession, and the engine's state is shared by all connections.
        static readonly object engineLock = new object();
        readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
        readonly Channel plain = new Channel { Id = -1 };
        readonly Dictionary<int, string[]> prepared = new Dictionary<int, string[]>();
        ISession session;
        int packetSize = 4096, nextHandle = 1;
        byte packetId;
        long tranId;
        bool closing;

        public TdsConnection(TcpClient client, IEngine engine)
        {
            this.client = client;
            this.engine = engine;
            net = client.GetStream();
        }

        public void Run()
        {
            try { Loop(); }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("connection ended: " + e); }
            finally
            {
                if (session != null) try { lock (engineLock) session.Close(); } catch (Exception e) { Console.Error.WriteLine("close: " + e.Message); }
                client.Close();
            }
        }

        bool ReadFull(byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int got = net.Read(b, off, n);
                if (got <= 0) return false;
                off += got; n -= got;
            }
            return true;
        }

        void Loop()
        {
            var h = new byte[16];
            while (!closing)
            {
                if (!ReadFull(h, 0, 1)) return;
                if (h[0] == 0x53)
                {
                    if (!ReadFull(h, 1, 15)) return;
                    int flags = h[1], sid = h[2] | h[3] << 8, len = BitConverter.ToInt32(h, 4);
                    uint seq = BitConverter.ToUInt32(h, 8);
                    var payload = new byte[len - 16];
                    if (!ReadFull(payload, 0, payload.Length)) return;
                    if ((flags & 0x01) != 0) { channels[sid] = new Channel { Id = sid }; continue; }   // SYN
                    if ((flags & 0x04) != 0) { channels.Remove(sid); continue; }                      // FIN
                    if ((flags & 0x08) == 0) continue;                                               // ACK
                    if (!channels.TryGetValue(sid, out Channel ch)) channels[sid] = ch = new Channel { Id = sid };
                    ch.RecvSeq = seq;
                    if ((payload[1] & 0x01) == 0) SendAck(ch);
                    int plen = payload[2] << 8 | payload[3];
                    Packet(ch, payload[0], payload[1], payload, 8, Math.Min(plen, payload.Length) - 8);
                }
                else
                {
                    if (!ReadFull(h, 1, 7)) return;
                    int len = h[2] << 8 | h[3];
                    var body = new byte[len - 8];
                    if (!ReadFull(body, 0, body.Length)) return;
                    Packet(plain, h[0], h[1], body, 0, body.Length);
                }
            }
        }

        void Packet(Channel ch, int type, int status, byte[] buf, int off, int n)
        {
            if (ch.Msg == null) { ch.Msg = new MemoryStream(); ch.Type = type; ch.Status = status; }
            ch.Msg.Write(buf, off, n);
            if ((status & 0x01) == 0) return;
            byte[] data = ch.Msg.ToArray();
            ch.Msg = null;
            var w = new TdsWriter();
            try { Handle(ch.Type, ch.Status, data, w); }
            catch (Exception e)
            {
                w = new TdsWriter();
                w.Message(new Message { Text = e.Message });
                w.Finish(true);
            }
            Send(ch, w.S.ToArray());
        }

        void SendAck(Channel ch)
        {
            var b = new byte[16];
            SmpHeader(b, 0, 0x02, ch, 16, ch.SendSeq);
            net.Write(b, 0, 16);
        }

        static void SmpHeader(byte[] b, int o, int flags, Channel ch, int len, uint seq)
        {
            b[o] = 0x53; b[o + 1] = (byte)flags; b[o + 2] = (byte)ch.Id; b[o + 3] = (byte)(ch.Id >> 8);
            BitConverter.GetBytes(len).CopyTo(b, o + 4);
            BitConverter.GetBytes(seq).CopyTo(b, o + 8);
            BitConverter.GetBytes(ch.RecvSeq + 4).CopyTo(b, o + 12);
        }

        // Splits a response into packets of the negotiated size (each in an SMP DATA frame under MARS).
        void Send(Channel ch, byte[] data)
        {
            var outb = new MemoryStream();
            int max = packetSize - 8, off = 0;
            var hdr = new byte[24];
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                int o = 0;
                if (ch.Id >= 0) { SmpHeader(hdr, 0, 0x08, ch, 16 + 8 + n, ++ch.SendSeq); o = 16; }
                hdr[o] = 0x04; hdr[o + 1] = (byte)(last ? 1 : 0); hdr[o + 2] = (byte)((n + 8) >> 8); hdr[o + 3] = (byte)(n + 8);
                hdr[o + 4] = 0; hdr[o + 5] = 0; hdr[o + 6] = ++packetId; hdr[o + 7] = 0;
                outb.Write(hdr, 0, o + 8);
                outb.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            outb.WriteTo(net);
            net.Flush();
        }

        void Handle(int type, int status, byte[] data, TdsWriter w)
        {
            switch (type)
            {
                case 0x12: PreLogin(w); return;
                case 0x10: Login(data, w); return;
                case 0x06: w.Done(0xFD, 0x20, 0, 0); return;   // attention: requests are answered whole before the next is read
            }
            if (session == null) { closing = true; w.Message(new Message { Number = 18456, Class = 14, Text = "Not logged in." }); w.Finish(true); return; }
            try
            {
                if ((status & 0x18) != 0) lock (engineLock) session.Reset();
            }
            catch (Exception e) { w.Message(new Message { Text = e.Message }); }
            switch (type)
            {
                case 0x01: Batch(data, w); break;
                case 0x03: Rpc(data, w); break;
                case 0x0E: Transaction(data, w); break;
                default: w.Message(new Message { Text = "TDS packet type " + type + " is not supported by this stand-in." }); w.Finish(true); break;
            }
        }

        static void PreLogin(TdsWriter w)
        {
            // VERSION, ENCRYPTION (0x02 not supported), INSTOPT, THREADID, MARS (on), terminator, then their data.
            int d = 5 * 5 + 1;
            w.B(0x00); w.B(0); w.B(d); w.B(0); w.B(6);
            w.B(0x01); w.B(0); w.B(d + 6); w.B(0); w.B(1);
            w.B(0x02); w.B(0); w.B(d + 7); w.B(0); w.B(1);
            w.B(0x03); w.B(0); w.B(d + 8); w.B(0); w.B(0);
            w.B(0x04); w.B(0); w.B(d + 8); w.B(0); w.B(1);
            w.B(0xFF);
            w.Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x01 });
        }

        void Login(byte[] d, TdsWriter w)
        {
            string Str(int at)
            {
                int o = d[at] | d[at + 1] << 8, n = d[at + 2] | d[at + 3] << 8;
                return Encoding.Unicode.GetString(d, o, n * 2);
            }
            // Only the packet size, user, password, database and server name are read from LOGIN7;
            // fields that SQL Server acts on, such as language and feature extensions, are ignored
            // here.
            int size = BitConverter.ToInt32(d, 8);
            string user = Str(40), database = Str(68);
            int po = d[44] | d[45] << 8, pn = d[46] | d[47] << 8;
            var pw = new byte[pn * 2];
            for (int i = 0; i < pw.Length; i++)
            {
                int b = d[po + i] ^ 0xA5;
                pw[i] = (byte)((b >> 4) | (b << 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            string error;
            lock (engineLock) error = engine.CheckLogin(user, password);
            if (error != null)
            {
                w.Message(new Message { Number = 18456, Class = 14, State = 1, Text = error });
                w.Done(0xFD, 0x02, 0, 0);
                closing = true;
                return;
            }
            try { lock (engineLock) session = engine.OpenSession(user, database); }
            catch (Exception e)
            {
                w.Message(new Message { Number = 4060, Class = 11, State = 1, Text = e.Message });
                w.Done(0xFD, 0x02, 0, 0);
                closing = true;
                return;
            }
            if (session is Session named && Str(52) != "") named.ServerName = Str(52);
            if (size >= 512 && size <= 32767) packetSize = size;
            w.EnvChange(1, session.Database, "master");
            w.EnvChange(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
            w.LoginAck();
            w.Done(0xFD, 0, 0, 0);
        }

        void Batch(byte[] data, TdsWriter w)
        {
            int off = TdsReader.SkipAllHeaders(data);
            string sql = Encoding.Unicode.GetString(data, off, data.Length - off);
            bool error;
            try
            {
                List<Result> rs;
                lock (engineLock) rs = session.ExecuteBatch(sql);
                error = WriteResults(w, rs, 0xFD);
            }
            catch (Exception e) { w.Message(new Message { Text = e.Message }); error = true; }
            w.Finish(error);
        }

        // Writes an engine's results: result sets, DONE per statement (with DONE_MORE), messages, database changes.
        static bool WriteResults(TdsWriter w, List<Result> rs, int doneToken)
        {
            bool any = false, err = false;
            RowSet open = null;
            foreach (Result r in rs)
            {
                switch (r)
                {
                    case RowSet x when x.Columns.Count > 0:
                        if (open != null) w.Done(doneToken, 0x11 | (err ? 2 : 0), 0xC1, open.Rows.Count);
                        err = false;
                        w.RowSet(x);
                        open = x;
                        break;
                    case Done d:
                        int st = 0x01 | (err ? 2 : 0), cmd = 0;
                        long count = 0;
                        if (d.IsSelect) { st |= 0x10; cmd = 0xC1; count = d.HasCount || open == null ? d.RowCount : open.Rows.Count; }
                        else if (d.HasCount) { st |= 0x10; cmd = 0xC3; count = d.RowCount; }
                        w.Done(doneToken, st, cmd, count);
                        open = null; err = false;
                        break;
                    case Message m:
                        w.Message(m);
                        if (m.Class > 10) err = any = true;
                        break;
                    case DatabaseChanged c:
                        w.EnvChange(1, c.NewName, c.OldName);
                        break;
                }
            }
            if (open != null || err)
                w.Done(doneToken, 0x01 | (open != null ? 0x10 : 0) | (err ? 2 : 0), open != null ? 0xC1 : 0, open != null ? open.Rows.Count : 0);
            return any;
        }

        void Rpc(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data, TdsReader.SkipAllHeaders(data));
            while (r.More)
            {
                string name = null;
                int id = 0, nl = r.U16();
                if (nl == 0xFFFF) id = r.U16(); else name = r.Unicode(nl);
                r.U16();   // option flags
                var ps = new List<Param>();
                bool error = false;
                try
                {
                    while (r.More && r.Peek != 0x80 && r.Peek != 0xFF && r.Peek != 0xFE) ps.Add(r.Param(out _));
                }
                catch (Exception e)
                {
                    w.Message(new Message { Text = e.Message });
                    w.Done(0xFE, 0x02, 0, 0);
                    return;
                }
                bool last = !r.More;
                if (!last) r.U8();
                if (name != null)
                {
                    string n = name.ToLowerInvariant().Replace("[", "").Replace("]", "");
                    if (n.StartsWith("sys.")) n = n.Substring(4);
                    // Cursor procedures and sp_prepexecrpc are not matched here, though SQL Server
                    // handles them by id, so an id-only call to them reaches the engine's
                    // procedure path with a null name.
                    id = n == "sp_executesql" ? 10 : n == "sp_prepare" ? 11 : n == "sp_execute" ? 12 : n == "sp_prepexec" ? 13 : n == "sp_unprepare" ? 15 : 0;
                }
                var outs = new List<(int ordinal, string name, Param p)>();
                int ret = 0;
                try
                {
                    List<Result> rs = null;
                    switch (id)
                    {
                        case 10:
                            {
                                string decl = null;
                                int first = 1;
                                if (ps.Count > 1 && (ps[1].Name == "" || ps[1].Name.Equals("@params", StringComparison.OrdinalIgnoreCase)) && (ps[1].Value == null || ps[1].Value is string))
                                { decl = (string)ps[1].Value; first = 2; }
                                rs = RunSql(TdsValues.Str(ps[0].Value), decl, ps, first, outs);
                                break;
                            }
                        case 11:
                        case 13:
                            {
                                int h = nextHandle++;
                                string decl = TdsValues.Str(ps[1].Value), sql = TdsValues.Str(ps[2].Value);
                                prepared[h] = new[] { sql, decl };
                                outs.Add((0, ps[0].Name, new Param { Type = ColType.Int, Value = h }));
                                rs = id == 13 ? RunSql(sql, decl, ps, 3, outs) : new List<Result>();
                                break;
                            }
                        case 12:
                            {
                                int h = (int)TdsValues.To(ColType.Int, ps[0].Value);
                                if (!prepared.TryGetValue(h, out string[] st)) throw new InvalidOperationException("Could not find prepared statement with handle " + h + ".");
                                rs = RunSql(st[0], st[1], ps, 1, outs);
                                break;
                            }
                        case 15:
                            if (ps.Count > 0) prepared.Remove((int)TdsValues.To(ColType.Int, ps[0].Value));
                            rs = new List<Result>();
                            break;
                        default:
                            {
                                var list = new List<Param>();
                                for (int i = 0; i < ps.Count; i++)
                                {
                                    Param p = ps[i];
                                    string sent = p.Name;
                                    if (!p.Name.StartsWith("@")) p.Name = "@" + p.Name;
                                    list.Add(p);
                                    if (p.Output) outs.Add((i, sent, p));
                                }
                                lock (engineLock) rs = session.ExecuteProcedure(name, list, out ret);
                                break;
                            }
                    }
                    error = WriteResults(w, rs, 0xFF);
                }
                catch (Exception e)
                {
                    w.Message(new Message { Text = e.Message });
                    error = true;
                }
                w.B(0x79); w.I32(ret);
                foreach (var o in outs) w.ReturnValue(o.ordinal, o.name, o.p);
                w.Done(0xFE, (last ? 0 : 1) | (error ? 2 : 0), 0, 0);
            }
        }

        // sp_executesql-style call: declarations give the types and output flags of the values ps[first..].
        List<Result> RunSql(string sql, string decl, List<Param> ps, int first, List<(int, string, Param)> outs)
        {
            List<Param> decls = TdsValues.ParseDeclarations(decl);
            var list = new List<Param>();
            for (int i = first; i < ps.Count; i++)
            {
                Param p = ps[i];
                Param d = decls.Find(x => x.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase))
                          ?? (p.Name == "" && i - first < decls.Count ? decls[i - first] : null);
                var q = new Param
                {
                    Name = d != null ? d.Name : p.Name.StartsWith("@") ? p.Name : "@" + p.Name,
                    Type = d != null ? d.Type : p.Type,
                    Length = d != null ? d.Length : p.Length,
                    Precision = d != null ? d.Precision : p.Precision,
                    Scale = d != null ? d.Scale : p.Scale,
                    Output = p.Output || (d != null && d.Output),
                    Value = p.Value
                };
                try { q.Value = TdsValues.To(q.Type, p.Value); } catch (Exception) { }
                list.Add(q);
                if (p.Output) outs.Add((i, p.Name, q));
            }
            lock (engineLock) return session.ExecuteSql(sql, list);
        }

        void Transaction(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data, TdsReader.SkipAllHeaders(data));
            int type = r.U16();
            bool error = false;
            try
            {
                lock (engineLock)
                {
                    // Only begin, commit and rollback are carried out. A save-point or other
                    // transaction-manager request, which SQL Server acts on, gets a plain DONE
                    // here. The isolation level and name sent with a begin are never read.
                    switch (type)
                    {
                        case 5:
                            session.BeginTransaction();
                            // Descriptors come from a counter kept per connection. The descriptor
                            // in the request's ALL_HEADERS is skipped and never compared with
                            // them.
                            w.EnvChange(8, BitConverter.GetBytes(++tranId), new byte[0]);
                            break;
                        case 7:
                        case 8:
                            if (type == 7) session.Commit(); else session.Rollback();
                            w.EnvChange(type == 7 ? 9 : 10, new byte[0], BitConverter.GetBytes(tranId));
                            if (r.More) { r.BVar(); if (r.More && (r.U8() & 0x01) != 0) { session.BeginTransaction(); w.EnvChange(8, BitConverter.GetBytes(++tranId), new byte[0]); } }
                            break;
                    }
                }
            }
            catch (Exception e) { w.Message(new Message { Text = e.Message }); error = true; }
            w.Done(0xFD, error ? 0x02 : 0, 0, 0);
        }
    }
}
