// Plain stand-in for LitJson: the game only imports `using LitJson;` and uses none of its types,
// so the namespace holds one placeholder type for the `using` line to compile.
namespace LitJson { /// <summary>Placeholder.</summary>
    public static class JsonMapper { } }
