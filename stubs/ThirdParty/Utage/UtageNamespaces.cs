// Plain stand-in for the Utage asset: the game only imports `using Utage;` and `using UtageExtensions;`
// and uses none of their types, so each namespace holds one placeholder type for the `using` lines to compile.
namespace Utage { /// <summary>Placeholder.</summary>
    public sealed class AdvEngine { } }
namespace UtageExtensions { /// <summary>Placeholder.</summary>
    public static class UtageExtensionMethods { } }
