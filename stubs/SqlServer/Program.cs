// Stand-in for Microsoft SQL Server, not SQL Server: starts the TDS listener on 127.0.0.1 and the T-SQL engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string data = "data", password = "sa", script = null;
            var files = new List<string>();
            // Options are read as flag and value pairs, so a lone trailing flag is skipped; they
            // are not the startup options of Microsoft SQL Server's own server program, and
            // --script, which takes every argument after its database name as a file, runs those
            // files and exits instead of serving connections.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--script": script = args[i + 1]; files.AddRange(args[(i + 2)..]); i = args.Length; break;
                    default: Console.Error.WriteLine("usage: SqlServerStandIn [--port N] [--data DIR] [--password P] [--script DATABASE FILE...]"); return 2;
                }
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            data = Path.GetFullPath(data);
            Directory.CreateDirectory(data);
            IEngine engine = new Engine(data, password);
            if (script != null)
                return RunScripts(engine, data, script, files);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                // Each accepted connection runs on its own background thread with no limit on how
                // many run at once.
                new Thread(() => new TdsConnection(client, engine).Run()) { IsBackground = true }.Start();
            }
        }

        // --script: makes DATABASE's file in the data folder from T-SQL files (batches split on GO
        // lines) and detaches it; the build makes the sample databases so.
        static int RunScripts(IEngine engine, string data, string database, List<string> files)
        {
            ISession session = engine.OpenSession("sa", "master");
            var batches = new List<string>();
            var attached = new List<string>();
            // The databases made before it are attached, for its views that name them.
            foreach (string mdf in Directory.GetFiles(data, "*.mdf"))
                if (Path.GetFileNameWithoutExtension(mdf) != "master")
                {
                    attached.Add(Path.GetFileNameWithoutExtension(mdf));
                    batches.Add("CREATE DATABASE [" + attached[^1] + "] ON PRIMARY (FILENAME = '" + mdf + "') FOR ATTACH");
                }
            batches.Add("CREATE DATABASE [" + database + "]");
            batches.Add("USE [" + database + "]");
            foreach (string file in files)
                batches.AddRange(Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase));
            attached.Add(database);
            foreach (string name in attached)
                batches.Add("USE master EXEC sp_detach_db '" + name + "'");
            foreach (string batch in batches)
                foreach (Result result in session.ExecuteBatch(batch))
                    if (result is Message message && message.Class > 10)
                    {
                        Console.Error.WriteLine(BatchError(batch, message));
                        return 1;
                    }
            session.Close();
            return 0;
        }

        static string BatchError(string batch, Message message)
        {
            return message.Text + " (line " + message.Line + " of the batch: " + batch.Trim().Split('\n')[0] + ")";
        }
    }
}
