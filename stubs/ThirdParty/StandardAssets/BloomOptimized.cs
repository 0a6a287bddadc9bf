// Plain stand-in for Unity Standard Assets' BloomOptimized image effect, written from the game's callers.
namespace UnityStandardAssets.ImageEffects
{
    /// <summary>Camera bloom effect; only its intensity is read and tweened by the game (no rendering here).</summary>
    public class BloomOptimized : UnityEngine.MonoBehaviour
    {
        public float intensity = 0.75f;
    }
}
