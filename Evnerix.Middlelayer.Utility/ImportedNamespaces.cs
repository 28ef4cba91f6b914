// The Repository and TpmRepository parts import these namespaces of this assembly and use nothing from them; one internal
// marker type each makes the namespaces exist so those using directives resolve.
namespace Evnerix.Middlelayer.Utility.Extensions { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Utility.Extensions.Maps { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Utility.Net { internal static class NamespaceMarker { } }
namespace Evnerix.Middlelayer.Utility.ExcelImporter { internal static class NamespaceMarker { } }
