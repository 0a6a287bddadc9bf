// Plain stand-in for the Typeface Animator asset (per-character text animation), written from the
// game's callers: Play() runs `progress` from 0 to 1 over `duration` after `delay`; Stop() halts it.
// No per-character effect is drawn here; the game only reads isPlaying and sets progress.
using UnityEngine;

public class TypefaceAnimator : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public float progress;
    public bool isPlaying { get; private set; }

    float waited;

    public void Play()
    {
        progress = 0f;
        waited = 0f;
        isPlaying = true;
    }

    public void Stop() { isPlaying = false; }

    void Update()
    {
        if (!isPlaying) return;
        float dt = Time.deltaTime;
        if (waited < delay) { waited += dt; if (waited < delay) return; dt = waited - delay; waited = delay; }
        progress = duration > 0f ? Mathf.Min(1f, progress + dt / duration) : 1f;
        if (progress >= 1f) isPlaying = false;
    }
}
