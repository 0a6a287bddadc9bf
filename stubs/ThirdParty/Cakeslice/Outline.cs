// Plain stand-in for the cakeslice Outline Effect asset, written from the game's callers.
namespace cakeslice
{
    /// <summary>Marks a renderer for the outline image effect; eraseRenderer hides its outline.</summary>
    public class Outline : UnityEngine.MonoBehaviour
    {
        public bool eraseRenderer;
    }
}
