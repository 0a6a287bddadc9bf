// Plain stand-in for the DOTween asset (DG.Tweening): the game only imports these namespaces
// (`using DG.Tweening.Plugins...;`) and uses none of their types, so each holds one small placeholder
// type, enough for the `using` lines to compile. (DG.Tweening.Core holds DOGetter/DOSetter, in DOTween.cs.)
namespace DG.Tweening.Plugins { /// <summary>Placeholder.</summary>
    public sealed class StringPlugin { } }
namespace DG.Tweening.Plugins.Options { /// <summary>Placeholder.</summary>
    public struct NoOptions { } }
namespace DG.Tweening.Plugins.Core.PathCore { /// <summary>Placeholder.</summary>
    public struct ControlPoint { } }
