/*
 * Manages the target markers shown over battle units. CreateTargetMark builds one marker per side,
 * index 0 for players and 1 for enemies, and the other methods re-parent, show or hide them. Each
 * marker is placed by parenting it to a unit object in the players or enemys list, and bobs
 * through a looping DOTween move. CreateTargetMark has to run before the other marker methods,
 * because they index targetMarks directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace BattleSystem
{
    /// <summary>戦闘ユニット操作コントロール</summary>
    public class UnitControl : MonoBehaviour
    {
        public BattleCalc calc;

        public GameObject startSkillPrefab;
        /// <summary>バトル前会話用</summary>
        public List<GameObject> players;
        /// <summary>バトル前会話用</summary>
        public List<GameObject> enemys;
        /// <summary>爆撃スキル再生用</summary>
        public List<GameObject> bombing;
        /// <summary>レーザーオーバーヒット再生用</summary>
        public List<GameObject> laserOverall;
        /// <summary>攻撃パネル用</summary>
        public List<GameObject> AttackPanel;
        public GameObject targetPrefab;
        [HideInInspector]
        public List<GameObject> targetMarks = new List<GameObject>();
        /// <summary>SE 再生是非フラグ</summary>
        public List<bool> isPlay = DataSetDef.SetInitialize<bool>(7);
        /// <summary>汗Prefab 戦闘不能時表示</summary>
        public List<GameObject> SweatPrefab;

        public void CreateTargetMark()
        {
            // j is the side: 0 uses players and 1 uses enemys, matching the order of
            // calc.battleDivision.
            for (int j = 0; j < 2; j++)
            {
                var instance = Instantiate(targetPrefab);
                for (int k = 0; k < 4; k++)
                {
                    // The marker is parented to the first of the four slots whose unit CheckAlive
                    // reports as alive; if none is, it stays unparented.
                    if (calc.battleDivision[j].CheckAlive(k))
                    {
                        if (j == 0)
                        {
                            instance.transform.SetParent(players[k].transform);
                        }
                        else
                        {
                            instance.transform.SetParent(enemys[k].transform);
                        }
                        break;
                    }
                }
                instance.transform.localPosition = Vector3.zero;
                // SetRelative makes -0.5 an offset from the current local y, and SetLoops(-1,
                // Yoyo) repeats the move forever, down and back, 0.25 seconds each way.
                instance.transform.DOLocalMoveY(-0.5f, 0.25f).SetRelative().SetLoops(-1, LoopType.Yoyo);
                instance.SetActive(false);
                targetMarks.Add(instance);
            }
        }

        public void ChangeTargetMark(int side, int unit)
        {
            // For a dead target the marker keeps its current parent and visibility.
            if (!calc.battleDivision[side].CheckAlive(unit))
            {
                return;
            }
            if (side == 0)
            {
                targetMarks[side].transform.SetParent(players[unit].transform);
            }
            else
            {
                targetMarks[side].transform.SetParent(enemys[unit].transform);
            }
            targetMarks[side].transform.localPosition = Vector3.zero;
            targetMarks[side].SetActive(true);
        }

        /// <summary>
        /// Unlike ChangeTargetMark, this places the enemy marker without checking that the unit is
        /// alive.
        /// </summary>
        public void ShowTargetMarkEnemy(int unit)
        {
            targetMarks[1].transform.SetParent(enemys[unit].transform);
            targetMarks[1].transform.localPosition = Vector3.zero;
            targetMarks[1].SetActive(true);
        }

        public void HideTargetMark()
        {
            targetMarks[0].SetActive(false);
            targetMarks[1].SetActive(false);
        }
    }
}
