// Namespaces that the usings of frm_CreateNew.13.cs, frm_CreateNew.14.cs and Configuration.15.cs
// name; no type of theirs is used.
namespace DexConn.Util { }
namespace ElleDex.Report { }
namespace Elledex.BL.Util { }
