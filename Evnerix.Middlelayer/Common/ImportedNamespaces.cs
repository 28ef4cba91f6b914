// Namespaces that files of other parts import with a using directive but take nothing from.
// A namespace exists for a referencing assembly only while it holds a type, so each holds one
// internal marker. (Evnerix.Middlelayer.Common.Enum is left out on purpose: it would hide
// System.Enum inside Evnerix.Middlelayer.Common.)
namespace Evnerix.Middlelayer.Common.Extension { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Common.Types { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Common.Dto { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Common.BaseClass { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Common.Constant { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Common.Exceptions { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Dto { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Log.Log { internal static class NamespaceMarker { } }
