// Namespaces that the usings of frm_CreateNew.LogicCount.cs, frm_CreateNew.SavedLists.cs and Configuration.CampaignsAndDeclarations.cs
// name; no type of theirs is used.
namespace DexConn.Util { }
namespace ElleDex.Report { }
namespace Elledex.BL.Util { }
