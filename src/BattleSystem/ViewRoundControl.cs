/*
 * Shows a round count as three digit images. viewCount caps val at max and pads it to three
 * digits, so 7 becomes "007". Each digit grows to scale 2, swaps its sprite at the peak, then
 * shrinks back, with starts staggered by 0.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using BattleSystem;
using CoreSystem;
//==================================================
// 決定ラウンド数の数字を3ケタにして標示
//==================================================
namespace BattleSystem
{
    public class ViewRoundControl : MonoBehaviour
    {
                public List<Sprite> 	value;  // 数字画像
                public List<GameObject>	counter;// 数字画像を紐づけ
                public      GameObject	effect;	// エフェクト


        //===========================================
        // カウントダウン
        //===========================================
        public void		viewCount( int val , int max , bool se){
            // Values above max are capped at max.
            val = (val > max)? max:val;
            string str = val.ToString("000");
            // All three callbacks share this counter. Equal durations with staggered starts make
            // them finish in the order 0, 1, 2, so each call of c++ matches its digit.
            int c = 0;

            for(int i = 0 ; i < 3; i ++){// # 処理を３回繰り返す
                Sequence seq = DOTween.Sequence();
                seq	.AppendInterval(0.1f*i)//（１）
                    .Append( counter[i].transform.DOScale(new Vector3(2.0f , 2.0f , 2.0f), 0.25f ).SetEase(Ease.Linear).OnComplete(()=>{	ChangeSprite(str,c++);}))//（２）
                                                 .Append( counter[i].transform.DOScale(new Vector3(1,1,1), 0.25f ).SetEase(Ease.Linear));
            }
            // The sound and the particles run only when se is true.
            if(se){
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound(  string.Empty,"effectaudio/" +"SE0589_metalic.03",0.0f);
                effect.GetComponent<ParticleSystem>().Play();		// パーティクル起動
            }
        }

        private void	ChangeSprite(string str, int i){
            // Each digit picks value[0] to value[9], so value needs ten sprites. A negative number
            // would put '-' first, and int.Parse throws on it.
            counter[i].GetComponent<Image>().sprite = value[int.Parse(str[i].ToString())];
        }
    }
}
