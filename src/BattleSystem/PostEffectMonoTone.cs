/*
 * Passes the camera's rendered image through the monoTone material every frame by blitting source
 * to destination.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace BattleSystem
{
    public class PostEffectMonoTone : MonoBehaviour
    {
        public Material monoTone;

        private void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            Graphics.Blit(src, dest, this.monoTone);
        }
    }
}
