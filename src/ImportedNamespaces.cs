// Namespaces of the game that src imports but takes nothing from; their code is not part of this
// slice, so they are declared here only so the using directives resolve.
namespace ProtoCfg.ActionLayer.Data { internal static class Anchor { } }
namespace ProtoCfg.ActionLayer.Match { internal static class Anchor { } }
namespace PBActionLayer { internal static class Anchor { } }
namespace MatchPlayer { internal static class Anchor { } }
namespace AlgorithmLayer { internal static class Anchor { } }
namespace CFG.ActionLayer { internal static class Anchor { } }
namespace CFG.Path { internal static class Anchor { } }
namespace InfCommon { internal static class Anchor { } }
namespace Classes.Pb { internal static class Anchor { } }
namespace AT { internal static class Anchor { } }
namespace MatchUIEvent { internal static class Anchor { } }
namespace Wise.Wrap { internal static class Anchor { } }
namespace QuickVR { internal static class Anchor { } }
namespace Effet { internal static class Anchor { } }
namespace Athletic { internal static class Anchor { } }
namespace Scene { internal static class Anchor { } }
