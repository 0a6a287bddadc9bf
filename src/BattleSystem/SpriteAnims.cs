/*
 * Turns a UI object on, shows a caption, and flips its Image between two sprites until the object
 * is switched off again. Stop ends the loop by deactivating the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem.SoundManager;

namespace BattleSystem
{
    public class SpriteAnims : MonoBehaviour
    {
        public List<Sprite> image;

        public IEnumerator Play(string txt, int val)
        {
            gameObject.SetActive(true);
            transform.Find("TextAB").GetComponent<Text>().text = txt;
            // The number is appended only when it is positive, so zero or negative values show the
            // caption alone.
            if(val > 0)
            {
                transform.Find("TextAB").GetComponent<Text>().text += val.ToString();
            }
            while (true)
            {
                this.gameObject.GetComponent<Image>().sprite = image[0];
                yield return new WaitForSeconds(0.25f);
                this.gameObject.GetComponent<Image>().sprite = image[1];
                yield return new WaitForSeconds(0.50f);

                // Checked only after each full 0.75-second cycle.
                if (gameObject.activeSelf == false)
                    yield break;
            }
        }
        public void Stop()
        {
            gameObject.SetActive(false);
        }
    }
}
