// Stand-in for Unity 5 namespaces that src/ only names in `using` lines: one internal placeholder type each.
namespace UnityEngine.SceneManagement { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Rendering { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Analytics { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Assertions { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Serialization { internal static class NamespacePlaceholder { } }
