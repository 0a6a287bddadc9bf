/*
 * Scrolls a RawImage texture by shifting its uvRect each frame between calls to Play and Stop.
 */
using UnityEngine;
using UnityEngine.UI;


namespace BattleSystem
{
    public class UVScroll : MonoBehaviour
    {
        bool isPlay;
        float sx, sy;

        public void Play(int divi)
        {
            GetComponent<RawImage>().uvRect = new Rect(0f, 0f, 1f, 1f);
            // A divi below 3 scrolls at -1.5 per second, otherwise at +1.5; sy keeps its default
            // of 0, so only x moves.
            sx = (divi < 3 ? -1.5f : 1.5f);
            isPlay = true;
        }

        public void Stop()
        {
            isPlay = false;
        }

        void Update()
        {
            if (isPlay)
            {

                // Repeat wraps the offset into [0,1): Time.time 2.5 with sx 1.5 gives 3.75, which
                // becomes 0.75.
                float x = Mathf.Repeat(Time.time * sx, 1);
                float y = Mathf.Repeat(Time.time * sy, 1);

                Rect coord = new Rect(x, y, 1, 1);

                GetComponent<RawImage>().uvRect = coord;
            }
        }
    }
}
