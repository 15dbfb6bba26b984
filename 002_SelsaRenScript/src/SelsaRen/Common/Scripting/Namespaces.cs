// Sub-namespaces of the scripting engine that the program imports; their types are not used.
namespace SelsaRen.Common.Scripting.Base { }
namespace SelsaRen.Common.Scripting.CLR { }
namespace SelsaRen.Common.Scripting.Database { }
namespace SelsaRen.Common.Scripting.Diagram { }
namespace SelsaRen.Common.Scripting.Engine { }
namespace SelsaRen.Common.Scripting.Enums { }
namespace SelsaRen.Common.Scripting.Forms { }
namespace SelsaRen.Common.Scripting.GUIMessage { }
namespace SelsaRen.Common.Scripting.Types { }
namespace SelsaRen.Common.Scripting.Utils { }
namespace SelsaRen.Common.Scripting.Vso { }
