// Stand-ins for Microsoft Access (Microsoft.Office.Interop.Access) and ADOX, not those programs:
// the members the program calls. What the program links and opens is written to a text file
// beside the .mdb (ReportData.mdb.txt), where a person can read it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Access
{
    public enum AcCommand { acCmdAppMaximize = 10 }

    public class ApplicationClass
    {
        private string database;
        public bool Visible { get; set; }
        public bool UserControl { get; set; }

        /// <summary>
        /// Opens no file: the path is only logged and its folder made, and Exclusive and
        /// bstrPassword are ignored, where Access opens the .mdb and fails when it is missing.
        /// </summary>
        public void OpenCurrentDatabase(string filepath, bool Exclusive, string bstrPassword)
        {
            database = filepath;
            ADOX.Catalog.MakeFolder(filepath);
            File.AppendAllText(filepath + ".txt", DateTime.Now.ToString("s") + " opened " + filepath + Environment.NewLine);
        }

        public void RunCommand(AcCommand Command)
        {
            if (database == null)
                throw new InvalidOperationException("No database is open.");
            File.AppendAllText(database + ".txt", DateTime.Now.ToString("s") + " " + Command + Environment.NewLine);
        }
    }
}

namespace ADOX
{
    public class Catalog
    {
        internal string DataSource;
        public Tables Tables { get; private set; }

        public Catalog() { Tables = new Tables(this); }

        // The Jet connection string's Data Source names the .mdb; its links are kept in the text file beside it.
        public void let_ActiveConnection(object pconn)
        {
            foreach (string part in pconn.ToString().Split(';'))
                if (part.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                    DataSource = part.Trim().Substring("Data Source=".Length);
            MakeFolder(DataSource);
            Tables.Load();
        }

        // No .mdb is shipped, only the text kept beside it: its folder is made when it is missing.
        internal static void MakeFolder(string mdb)
        {
            string path = mdb.Replace('\\', '/');
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOf('/') + 1));
        }
    }

    public class Tables
    {
        private readonly Catalog catalog;
        private readonly List<Table> list = new List<Table>();
        internal Tables(Catalog catalog) { this.catalog = catalog; }

        public int Count { get { return list.Count; } }
        /// <summary>
        /// A name that is not present gives null here, where ADOX raises an error; Delete then
        /// removes nothing.
        /// </summary>
        public Table this[object Item] { get { return Item is string ? list.Find(t => t.Name == (string)Item) : list[Convert.ToInt32(Item)]; } }

        private string LinksFile { get { return catalog.DataSource + ".links.txt"; } }

        internal void Load()
        {
            list.Clear();
            if (File.Exists(LinksFile))
                foreach (string line in File.ReadAllLines(LinksFile))
                {
                    string[] f = line.Split('\t');
                    Table t = new Table { Name = f[0] };
                    t.Properties["Jet OLEDB:Create Link"].Value = true;
                    t.Properties["Jet OLEDB:Remote Table Name"].Value = f[1];
                    t.Properties["Jet OLEDB:Link Provider String"].Value = f[2];
                    list.Add(t);
                }
        }

        private void Save()
        {
            List<string> lines = new List<string>();
            foreach (Table t in list)
                lines.Add(t.Name + "\t" + t.Properties["Jet OLEDB:Remote Table Name"].Value + "\t" + t.Properties["Jet OLEDB:Link Provider String"].Value);
            File.WriteAllLines(LinksFile, lines);
            File.AppendAllText(catalog.DataSource + ".txt", DateTime.Now.ToString("s") + " linked tables: " + string.Join("; ", lines.ToArray()).Replace('\t', ' ') + Environment.NewLine);
        }

        public void Append(object Item)
        {
            list.Add((Table)Item);
            Save();
        }

        public void Delete(object Item)
        {
            list.Remove(this[Item]);
            Save();
        }

        public void Refresh() { Load(); }
    }

    public class Table
    {
        public string Name { get; set; }
        public Catalog ParentCatalog { get; set; }
        public Properties Properties { get; private set; }
        public Table() { Properties = new Properties(); }
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> list = new Dictionary<string, Property>();
        /// <summary>
        /// Any name gives a property, made on first use, where ADOX raises an error for a property
        /// it lacks.
        /// </summary>
        public Property this[object Item]
        {
            get
            {
                Property p;
                if (!list.TryGetValue(Item.ToString(), out p))
                    list[Item.ToString()] = p = new Property();
                return p;
            }
        }
    }

    public class Property
    {
        public object Value { get; set; }
    }
}
