/*
 * Tints the first two laser images with one fixed colour when Init is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace BattleSystem
{
    public class CutinLaser : MonoBehaviour
    {
        public List<RawImage> image;


        public void Init()
        {
            // Each channel is a 0–255 value divided by 255, with full alpha. The list needs at
            // least two entries.
            image[0].color = new Color((float)((double)189f / (double)255f), (float)((double)67f / (double)255f), (float)((double)223f / (double)255f), 1f);
            image[1].color = new Color((float)((double)189f / (double)255f), (float)((double)67f / (double)255f), (float)((double)223f / (double)255f), 1f);
        }
    }
}
