// Namespaces that the code names only in using directives; they hold no types.
namespace BRILELIN.Framework.Util { }
namespace BRILELIN.Core.Framework.NonSerialized.GEM { }
namespace BRILELIN.Framework.Service.OPC.Activity { }
namespace BRILELIN.ActivityLibrary.Activities.PLC { }
