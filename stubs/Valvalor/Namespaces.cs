// Stand-in for namespaces of the Lua framework and its libraries that src imports but takes nothing from.
namespace LuaInterface { internal static class Anchor { } }

namespace XLua { internal static class Anchor { } }
namespace CapUnityLuaFramework { internal static class Anchor { } }
namespace Valvalor.UnityEx { internal static class Anchor { } }
namespace Valvalor.UnityScriptableFramework { internal static class Anchor { } }
namespace Valvalor.UnityLuaBinding { internal static class Anchor { } }
namespace Valvalor.Utilities { internal static class Anchor { } }
namespace Valvalor.Compression { internal static class Anchor { } }
namespace Valvalor.UnityLib { internal static class Anchor { } }
namespace Valvalor.UnityExtension { internal static class Anchor { } }
namespace Valvalor.UnityEngineEx { internal static class Anchor { } }
