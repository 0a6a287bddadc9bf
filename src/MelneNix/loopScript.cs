/*
 * Spawns chosenEffect at this object's position and rotation, destroys it after loopTimeLimit
 * seconds, then starts the coroutine again, so the effect restarts every loopTimeLimit seconds
 * from Start onward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace MelneNix
{
    public class loopScript : MonoBehaviour
    {
        public GameObject chosenEffect;
        public float loopTimeLimit = 2f;

        // Start is called before the first frame update
        void Start()
        {
            PlayEffect();
        }

        public void PlayEffect(){

            StartCoroutine("EffectLoop");

        }

        IEnumerator EffectLoop(){

            GameObject effectPlayer = Instantiate(chosenEffect, this.transform.position, this.transform.rotation);
            yield return new WaitForSeconds(loopTimeLimit);
            Destroy(effectPlayer);
            PlayEffect();

        }

    }
}
