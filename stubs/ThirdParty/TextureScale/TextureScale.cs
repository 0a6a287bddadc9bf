// Plain stand-in for TextureScale, the public-domain Unify-wiki helper, written from the game's callers:
// rescales a Texture2D's pixels in place (bilinear or nearest-point sampling).
using UnityEngine;

public static class TextureScale
{
    /// <summary>
    /// This stub does the work synchronously on the calling thread, whereas the Unify TextureScale
    /// splits the rows across worker threads.
    /// </summary>
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight) => Scale(tex, newWidth, newHeight, true);

    static void Scale(Texture2D tex, int newWidth, int newHeight, bool bilinear)
    {
        int w = tex.width, h = tex.height;
        Color[] src = tex.GetPixels();
        if (w <= 0 || h <= 0 || src.Length < w * h) return;
        var dst = new Color[newWidth * newHeight];
        float rx = newWidth > 1 ? (w - 1f) / (newWidth - 1f) : 0f;
        float ry = newHeight > 1 ? (h - 1f) / (newHeight - 1f) : 0f;
        for (int y = 0; y < newHeight; y++)
        {
            float fy = y * ry;
            int y0 = (int)fy, y1 = Mathf.Min(y0 + 1, h - 1);
            for (int x = 0; x < newWidth; x++)
            {
                float fx = x * rx;
                int x0 = (int)fx, x1 = Mathf.Min(x0 + 1, w - 1);
                if (!bilinear) { dst[y * newWidth + x] = src[Mathf.RoundToInt(fy) * w + Mathf.RoundToInt(fx)]; continue; }
                float tx = fx - x0, ty = fy - y0;
                Color top = Color.LerpUnclamped(src[y0 * w + x0], src[y0 * w + x1], tx);
                Color bottom = Color.LerpUnclamped(src[y1 * w + x0], src[y1 * w + x1], tx);
                dst[y * newWidth + x] = Color.LerpUnclamped(top, bottom, ty);
            }
        }
        tex.Reinitialize(newWidth, newHeight);
        tex.SetPixels(dst);
        tex.Apply();
    }
}
