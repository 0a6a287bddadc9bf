/*
 * Holds the battle background object, sets its sprite and background music, and slides it
 * vertically.
 */
using CoreSystem.SoundManager;
using DG.Tweening;
using UnityEngine;

namespace BattleSystem{
    // Battle MAPに別れている情報を取得し、ローカルに保持する
    public class StageData : MonoBehaviour
    {
        //　背景
        public GameObject Scenery;
        public bool isMove;

        public void CreateStage(Sprite sp, string fn)
        {
            // The sprite is renamed to the given file name before it is assigned, so the log and
            // the sprite show that name.
            sp.name = fn;
            Debug.Log("背景ファイル:" + sp.name);
            this.Scenery.GetComponent<SpriteRenderer>().sprite = sp;
        }
        public void MusicPlay(AudioClip ac)
        {
            Debug.Log("音楽ファイル:" + ac.name);
            SoundManager5.Instance.PlayBgm(ac);
        }
        public void StageMove(string mode)
        {
            if (mode == "out")
            {
                // "out" tweens the world Y position to 120 and any other mode returns it to 0;
                // both clear isMove when done.
                Scenery.transform.DOMoveY(120.0f, 0.75f).OnComplete(() => isMove = false);
            }
            else
            {
                Scenery.transform.DOMoveY(0.0f, 0.75f).OnComplete(() => isMove = false);
            }
        }
    }
}
