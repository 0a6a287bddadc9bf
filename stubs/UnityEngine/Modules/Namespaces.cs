// Plain stand-in for Unity namespaces the game only imports with `using` and never takes a type from:
// UnityEngine.Rendering, UnityEngine.Assertions, UnityEngine.SocialPlatforms, UnityEngine.Networking.NetworkSystem.
// A namespace exists in a referenced assembly only if it holds a type, hence one internal marker each.
namespace UnityEngine.Rendering { internal static class RenderingNamespaceMarker { } }
namespace UnityEngine.Assertions { internal static class AssertionsNamespaceMarker { } }
namespace UnityEngine.SocialPlatforms { internal static class SocialPlatformsNamespaceMarker { } }
namespace UnityEngine.Networking.NetworkSystem { internal static class NetworkSystemNamespaceMarker { } }
