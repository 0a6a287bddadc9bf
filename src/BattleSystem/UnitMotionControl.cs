/*
 * Presents one battle unit's sprite on screen: where it stands and which way it faces, its idle
 * and reaction tweens, the death and revival sequences, particles, damage numbers, skill panels
 * and ailment particles. A caller first places the unit with StandbyInit (which goes through
 * CtrlInit) for a waiting unit, or with ActionInit for the acting unit. ActionInit also starts
 * WaitClick, which later hides the sprite and clears leftover effects. Hit, Parrying and Evade
 * raise view.isAction while their tween runs and lower it when the tween completes. ClickSkip
 * polls that counter so a key press can finish tweens early and set isSkip, which Dead and
 * Resuscitation pass as the condition of their waits.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CoreSystem.CoreExtensions;

namespace BattleSystem
{
    public class UnitMotionControl : MonoBehaviour
    {
        /// <summary>
        /// D, U and S give read-only access to divs, unit and size. D and U also form the index D *
        /// 6 + U handed to damage and panel views; D=1, U=2 gives 8.
        /// </summary>
        public int D { get { return divs; } }
        public int U { get { return unit; } }
        public int S { get { return size; } }

        // 内部データ
        private int divs;
        /// <summary>
        /// Slot of the unit within its division. ActionInit keeps it in 0 to 5 so it can index the
        /// six-entry multiPos and order lists.
        /// </summary>
        private int unit;
        private int size;

        // コンポーネント
        public BattleView view;
        public BattleCalc calc;
        public UnitSpriteControl ctrlSprite;

        //　外部コンポーネント
        public SpriteRenderer sprite = null;
        /// <summary>
        /// ActionInit resets this beacon's scale to 1 before any flip, so the facing from an
        /// earlier action does not carry over.
        /// </summary>
        public GameObject guideBeacon;
        public List<GameObject> damageTextPrefab;
        public GameObject skillPanelPrefab;
        public UnitData unitdata;
        /// <summary>
        /// Indexed both directly and through the Beacon enum cast in PlayParticle. Entry 0 anchors
        /// damage numbers; entries 1, 2 and 3 anchor attack, defence and environment panels.
        /// </summary>
        public List<Transform> guideBeacons;
        public List<GameObject> ailmentPrefab;
        public Vector3 defaultStandbyPosition = new Vector3();
        
        // 保持オブジェクト
        List<GameObject> ailment;
        private List<GameObject> effect;
        private List<GameObject> plates = new List<GameObject>();
        
        [HideInInspector] public UnitSpriteCode _code;
        [HideInInspector] public int isMode = 0;
        /// <summary>
        /// Scale targets for the breathing loop in Normal and Heal. Width eases to 0.95 while
        /// height eases to 1.05, then both yoyo back to 1.
        /// </summary>
        [SerializeField] private Vector2 _max = new Vector2(0.95f, 1.05f);
        /// <summary>
        /// _timemin and _timemax bound the random half-cycle of that loop, so units with the same
        /// settings drift out of step.
        /// </summary>
        [SerializeField] private float _timemin = 2.5f;
        [SerializeField] private float _timemax = 3.5f;
        /// <summary>
        /// Name of the last motion started. Normal compares it with "Normal" so it does not stack a
        /// second pair of endless scale tweens on a running one.
        /// </summary>
        [SerializeField] private string state;
        /// <summary>
        /// Particle instances that PlayParticle has spawned and not yet destroyed. WaitClick
        /// destroys anything still listed here.
        /// </summary>
        [SerializeField] private List<GameObject> effectList;
        private ActionCode actionCode;
        /// <summary>
        /// Two fixed stage spots for single-target actions: index 0 for a normal attacker, index 1
        /// for a protecting unit.
        /// </summary>
        private List<Vector3> singlePos;
        /// <summary>
        /// One stage spot per slot 0 to 5, laid out as two columns of three.
        /// </summary>
        private List<Vector3> multiPos;
        /// <summary>
        /// Resting position of the sprite. Dead, Resuscitation and WaitClick move the sprite back
        /// here after tweens have shifted it; Parrying and Evade first overwrite it with the
        /// current position.
        /// </summary>
        private Vector3 defaultPosition;
        /// <summary>
        /// Base sorting order per slot. A placed unit normally draws at order[unit] + 1; slot 0
        /// gives -59 and slot 5 gives -9.
        /// </summary>
        private List<int> order;
        public bool isClick = false;
        /// <summary>
        /// Handle to the running WaitClick so ActionInit can stop the previous one before it starts
        /// a new one.
        /// </summary>
        private Coroutine unitMotion;

        [HideInInspector] public bool recoveryEvent;
        /// <summary>
        /// Starts true; ActionInit sets it false once the unit has been placed.
        /// </summary>
        [HideInInspector] public bool waiting = true;
        [HideInInspector] public bool isMotion;

        /// <summary>
        /// Handle to the current ClickSkip poller. Each reaction stops the old poller before it
        /// starts a new one, so only one poller runs per unit.
        /// </summary>
        private Coroutine clickskip;
        /// <summary>
        /// Set by ClickSkip when a key is pressed. Each reaction and each death or revival sequence
        /// resets it to false at its start.
        /// </summary>
        private bool isSkip;
        public Transform standbyScriptBeacon;
        private GameObject attackerBoard;

        /// <summary>
        /// Maps ailment ids to indices into ailmentPrefab. SetAilment looks ids up with the
        /// indexer, so an id that is not in this table throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> enumAilment = new Dictionary<string, int>()
        {
            { "H103", 0  },
            { "H104", 1  },
            { "H105", 2  },
            { "H106", 3  },
            { "H107", 4  },
            { "H108", 5  },
            { "H109", 6  },
            { "H110", 7  },
            { "H111", 8  },
            { "H112", 9  },
            { "H114", 10  },
            { "H115", 11  },
        };

        /// <summary>
        /// Handle to the TweenStop coroutine started by Normal.
        /// </summary>
        Coroutine tweenStop;

        void Start()
        {
            // Creates the ailment and effect lists. It also takes the direct child named
            // SkillPanel as the anchor that StandbyScriptView passes on; transform.Find returns
            // null when no such child exists.
            ailment = new List<GameObject>();
            effectList = new List<GameObject>();
            standbyScriptBeacon = transform.Find("SkillPanel");

        }

        // 近づいて口上を読み上げる
        public void StandbyScriptView(GameObject board, GameObject parent, Camera viewCamera, List<string> script)
        {
            // The board is instantiated inactive so AttackScript.Init can configure it before it
            // appears. script[0] names it, so script needs at least one entry.
            attackerBoard = Instantiate(board, parent.transform);
            attackerBoard.SetActive(false);
            Debug.Log($"standbyScriptBeacon({gameObject.name})={standbyScriptBeacon.transform.position}");
            attackerBoard.GetComponent<AttackScript>().Init(viewCamera, parent, standbyScriptBeacon, new Vector2(0f, 25f), view);
            attackerBoard.GetComponent<AttackScript>().name = string.Format("ES :" + script[0]);
            // Moving the board to sibling index 0 makes it draw before, and so behind, its later
            // UI siblings.
            attackerBoard.transform.SetSiblingIndex(0);
            attackerBoard.gameObject.SetActive(true);
            StartCoroutine(attackerBoard.GetComponent<AttackScript>().EncountView(script));
        }
        void Update()
        {

        }

        public void SetMaterial(Material mat)
        {
            sprite.material = mat;
        }

        /// <summary>
        /// Stores the shared views and the unit's data. Unlike ActionInit, which works the slot out
        /// from the action code, this takes the slot from ud.location.
        /// </summary>
        public void CtrlInit(int btldiv, UnitData ud, Sprite sp, UnitSpriteControl upc, BattleView bv, BattleCalc bc)
        {
            view = bv;
            calc = bc;

            divs = btldiv;
            unit = ud.location;
            size = ud.unitDatas.size;
            unitdata = ud;

            sprite.sprite = sp;

        }

        /// <summary>
        /// Rebuilds the three layout tables on every call. ActionInit calls it first, so the tables
        /// exist before they are indexed.
        /// </summary>
        private void SetPositon()
        {
            singlePos = new List<Vector3>()
            {
                new Vector3(2.5f,0,-4),
                new Vector3(5.5f,0,-3),
            };
            multiPos = new List<Vector3>()
            {
                new Vector3(3f, 3f, 0f),
                new Vector3(4f, 1f, 0f),
                new Vector3(5f, -1f, 0f),
                new Vector3(7f, 3f, 0f),
                new Vector3(8f, 1f, 0f),
                new Vector3(9f, -1f, 0f),

            };
            order = new List<int>()
            {
                -60,
                -40,
                -20,
                -50,
                -30,
                -10,
            };
        }

        /// <summary>
        /// ターンユニット初期化
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="ac"></param>
        /// <param name="sp"></param>
        public void ActionInit(UnitData ud, ActionCode ac, Sprite sp)
        {
            // Layout tables must exist before order[unit] and the position lists are read below.
            SetPositon();
            actionCode = ac;
            unitdata = ud;
            // Folds locations 6 to 11 onto slots 0 to 5; locate 8 becomes slot 2, while locate 3
            // stays 3.
            unit = ac.locate > 5 ? ac.locate-6 : ac.locate;
            divs = ac.division;
            sprite.sprite = sp;
            sprite.sortingOrder = order[unit];
            // Every action starts from the base material at index 0, clearing any ailment material
            // that Normal applied.
            sprite.material = ctrlSprite.shederMaterialList[0];

            //開幕攻撃の場合は中央に座標移動する。それ以外は自分の位置に戻る
            Debug.Log($"開幕継続：{ac.dawn}");
            // Type 0 or non-range actions that are not dawn attacks go to a single-target spot.
            // Everything else, such as a range attack or any dawn attack, uses the unit's own slot
            // in multiPos.
            if ((ac.type == 0 || ac.range==false) && !ac.dawn)
            {
                if(ac.protect)
                {
                    transform.position = singlePos[1];
                    // -100 is below every entry in order, so a protecting unit draws behind the
                    // other units.
                    sprite.sortingOrder = -100;
                }
                else
                {
                    transform.position = singlePos[0];
                    sprite.sortingOrder = order[unit] + 1;
                }
            }
            else
            {
                transform.position = multiPos[unit];
                sprite.sortingOrder = order[unit]+1;
            }

            Debug.Log($"{calc.battleDivision[divs].unit[unit]}の表示順序：{sprite.sortingOrder}/{order[unit]}");

            //攻撃者の位置を左右どちらに向ける
            Debug.Log($"表示位置設定 num={ac.num} ac.friendlyFire={ac.friendlyFire} Scale.x={guideBeacon.transform.transform.localScale.x}");
            // Resets the beacon scale so the ScaleFlip calls below always start from an unflipped
            // state.
            guideBeacon.transform.localScale = new Vector3(1f, 1f, 1f);
            // Action numbers above 17 take the branches logged as the enemy side; 17 and below
            // take the branches logged as the own side.
            if (ac.num > 17)
            {
                if (ac.friendlyFire==false)
                {
                    transform.PositionFlip(true); // 基本グループ-前衛の位置を反転
                    sprite.flipX = true;
                    Debug.Log("敵軍側通常攻撃"); //通常攻撃
                }
                else
                {
                    guideBeacon.transform.ScaleFlip(true);
                    sprite.flipX = false;
                    Debug.Log($"敵軍側友軍攻撃:{guideBeacon.transform.transform.localScale.x}"); //通常で、前衛以外の攻撃
                }
            }
            else
            {
                if (ac.friendlyFire)
                {
                    transform.PositionFlip(true);
                    guideBeacon.transform.ScaleFlip(true);
                    sprite.flipX = true;
                    Debug.Log($"自軍側友軍攻撃:{guideBeacon.transform.transform.localScale.x}"); //友軍攻撃は前衛じゃない時
                }
                else
                {
                    sprite.flipX = false;
                    Debug.Log("自軍側通常攻撃");
                }
            }
            // Captured after placement and flips, so later restores return the sprite to this
            // flipped spot rather than to the raw table entry.
            defaultPosition = sprite.transform.position;

            Debug.Log($"戦闘ユニット初期化[{ac.division}組{unit}番] Pos={transform.position}");
            Debug.Log($"　└─＞ Beacon.Damage.pos={guideBeacons[0].position}");
            // Stops a WaitClick left from an earlier action so two waits cannot both hide the
            // sprite.
            if (unitMotion != null)
            {
                StopCoroutine(unitMotion);
                unitMotion = null;
            }

            Debug.Log($"ユニット待機：{unitMotion} view.isClick={view.isClick}");
            // unitMotion is always null at this point because of the block above, so a fresh
            // WaitClick starts for every action.
            if (unitMotion == null)
                unitMotion = StartCoroutine(WaitClick());
            waiting = false;
        }

        /// <summary>
        /// Flips the sprite and its position only when the unit's dominion is not DominionSide.Ja.
        /// </summary>
        private void EnemyFlip()
        {
            // バトルマップの初期設定ユニットは日本語名で 日本＝0，他外国＝1 となっているので反転処理
            // それ以外、つまり会話経由から呼ばれるユニットは s_unit.dominion == 0 となっており反転処理する
            if (unitdata.dominion != DominionSide.Ja)
            {
                sprite.flipX = true;
                transform.PositionFlip(true);
            }
        }

        /// <summary>
        /// Places a waiting unit. leg picks legion table 2 or 3; any other value, including 1, uses
        /// legion1. The unit's sorting order comes from upc.layerOrder for its slot.
        /// </summary>
        public void StandbyInit(int btldiv, UnitData ud, Sprite sp, UnitSpriteControl upc, BattleView bv, BattleCalc bc, int leg)
        {
            Debug.Log($"待機ユニット初期化[{btldiv}組{ud.location}番]　名称：{ud.unique}");
            CtrlInit(btldiv, ud, sp, upc, bv, bc);
            switch (leg)
            {
                case 1:
                default:
                    transform.position = upc.legion1[unit];
                    break;
                case 2:
                    transform.position = upc.legion2[unit];
                    break;
                case 3:
                    transform.position = upc.legion3[unit];
                    break;
            }

            sprite.sortingOrder = upc.layerOrder[U];
            // The flip runs after the position is set, so it acts on the legion position.
            EnemyFlip();

        }

        public void SetLocate(int locate, bool Intercept)
        {

        }

        /// <summary>
        /// Waits with a duration of -1 and a condition on view.isAction &gt; 0. It then kills every
        /// tween on the sprite transform, resets the scale and marks the state Stop, which freezes
        /// the breathing loop.
        /// </summary>
        IEnumerator TweenStop()
        {
            yield return new WaitForSecondsSkipFunc(-1, () => view.isAction > 0);

            sprite.transform.DOKill();
            sprite.transform.localScale = Vector3.one;
            state = "Stop";
            yield break;
        }

        /// <summary>　
        /// 通常待機モーション
        /// </summary>
        public void Normal()
        {
            Debug.Log($"通常待機モーション：{unitdata.unique}");
            // The loop starts only when another motion ran last; repeated calls still update the
            // material below.
            if (state != "Normal")
            {
                Debug.Log("ノーマルモーション");
                float span = UnityEngine.Random.Range(_timemin, _timemax);
                // The scale is reset first so the yoyo swings between 1 and the _max values.
                sprite.transform.localScale = Vector3.one;
                sprite.transform.DOScaleX(_max.x, span).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
                sprite.transform.DOScaleY(_max.y, span).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
                state = "Normal";
            }

            // Material priority: the H115 flag or calc.theWorld, then H114, H106_2, H104_2 and
            // H103, otherwise the base material. The first match wins, and only the first branch
            // also freezes the tweens.
            if (unitdata.work.CHECK_H115 || calc.theWorld)
            {
                sprite.material = ctrlSprite.shederMaterialList[7];
                // ここだけ毎回止める必要がある為 対策として IEnumerator
                if (!tweenStop.IsNull())
                {
                    // The old TweenStop is stopped before the new one starts, so only one pending
                    // freeze exists at a time.
                    StopCoroutine(tweenStop);
                    tweenStop = null;
                }
                tweenStop = StartCoroutine(TweenStop());
            }
            else if (unitdata.work.CHECK_H114)
            {
                sprite.material = ctrlSprite.shederMaterialList[6];
            }
            else if (unitdata.work.CHECK_H106_2)
            {
                sprite.material = ctrlSprite.shederMaterialList[5];
            }
            else if (unitdata.work.CHECK_H104_2)
            {
                sprite.material = ctrlSprite.shederMaterialList[4];
            }
            else if (unitdata.work.CHECK_H103)
            {
                sprite.material = ctrlSprite.shederMaterialList[8];
            }
            else
            {
                sprite.material = ctrlSprite.shederMaterialList[0];
            }

        }

        /// <summary>
        /// 停止モーション
        /// </summary>
        public void Stop()
        {
            Debug.Log($"停止モーション：{unitdata.unique}");
            DOTween.Kill(transform);
            sprite.transform.localScale = Vector3.one;
            // Setting the state to Stop means the next Normal call starts the breathing loop
            // again.
            state = "Stop";
        }

        /// <summary>
        /// ヒットモーション
        /// </summary>
        /// <param name="time"></param>
        public void Hit(float time)
        {
            Debug.Log($"ヒットモーション：{unitdata.unique}");
            state = "Hit";
            isSkip = false;
            // The counter goes up before the shake and comes down in OnComplete, so view.isAction
            // stays above zero exactly while this reaction plays.
            view.isAction++;
            sprite.transform.DOShakePosition(time, 0.1f, 50, 120, false, false).OnComplete(delegate () { 
                view.isAction--; 
            });
            Sequence sq = DOTween.Sequence();
            // The tint goes to red in 0.1 s, holds for time, then returns to white in 0.1 s; time
            // 0.5 takes 0.7 s in all.
            sq.Append(sprite.DOColor(new Color(1f, 0f, 0f), 0.1f)).AppendInterval(time).Append(sprite.DOColor(new Color(1f, 1f, 1f),0.1f));

            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            // A fresh poller lets a key press complete this sprite's shake early.
            clickskip = StartCoroutine(ClickSkip());


        }

        /// <summary>
        /// 攻撃を受けた時のモーション（防御）
        /// </summary>
        /// <param name="time"></param>
        /// <param name="move"></param>
        public void Parrying(float time, float move)
        {
            // The position before the shove is recorded so Dead and WaitClick can later return the
            // sprite to it.
            defaultPosition = sprite.transform.position;
            Debug.Log($"パリング(ブロック)モーション：{unitdata.unique} 移動値：{move}");
            state = "Parry";
            isSkip = false;
            view.isAction++;
            SoundManager5.Instance.PlaySound(string.Empty, $"effectaudio/{DataSetDef.STR_BATTLE_SOUNDS[6]}", delay:0);
            if(view.particle)
            {
                StartCoroutine(PlayParticle(ctrlSprite.commonPrefab[0], string.Empty,
                    Beacon.Hit));
            }
            // Relative move along x; move -0.5 with time 0.3 slides the sprite 0.5 units left over
            // 0.3 s, fast at first.
            sprite.transform.DOMoveX(move,time).SetRelative().SetEase(Ease.OutQuart).OnComplete(delegate () { 
                view.isAction--; 
            });
            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine(ClickSkip());

        }

        /// <summary>
        /// 攻撃を受けた時のモーション(回避)
        /// </summary>
        /// <param name="time"></param>
        public void Evade(float time)
        {
            defaultPosition = sprite.transform.position;
            Debug.Log($"イベイドモーション：{unitdata.unique}");
            state = "Avoid";
            isSkip = false;
            view.isAction++;
            SoundManager5.Instance.PlaySound(string.Empty, $"effectaudio/{DataSetDef.STR_BATTLE_SOUNDS[5]}", delay:0);
            if (view.particle)
            {
                // Picks common prefab 1 when the unit stands right of x = 0, otherwise prefab 2.
                StartCoroutine(PlayParticle(ctrlSprite.commonPrefab[transform.position.x>0f? 1:2], string.Empty,
                    Beacon.Hit));
            }
            // Shakes only along x, up to 0.25 units, and releases the view.isAction count on
            // completion.
            sprite.transform.DOShakePosition(time, new Vector3(0.25f, 0, 0), 50, 90, false, false).OnComplete(delegate () {
                view.isAction--;
            });
            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine(ClickSkip());

        }

        /// <summary>
        /// HP回復モーション
        /// </summary>
        public void Heal()
        {
            Debug.Log($"回復モーション：{unitdata.unique}");
            // Setting the state to Heal also means a later Normal call will restart its loop
            // rather than skip it.
            state = "Heal";
            float span = UnityEngine.Random.Range(_timemin, _timemax);
            sprite.transform.DOScaleX(_max.x, span).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
            sprite.transform.DOScaleY(_max.y, span).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// 死亡モーション
        /// </summary>
        public IEnumerator Dead()
        {
            Debug.Log($"死亡モーション：{unitdata.unique}");
            isSkip = false;
            state = "Dead";

            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            // In full mode a key press completes every running tween, so the whole death sequence
            // can jump ahead.
            clickskip = StartCoroutine(ClickSkip(true));
            // Every wait is scaled by view.xWait; with xWait 2 the three waits last 1, 2 and 3
            // seconds.
            yield return new WaitForSecondsSkipFunc(0.5f * view.xWait, () => !isSkip);

            sprite.material = ctrlSprite.shederMaterialList[2];
            // A random speed value on the material varies the dissolve from unit to unit.
            sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0f, 1f));
            sprite.material.DOFloat(1, "_GrayScale_Fade_1", 1f * view.xWait);
            yield return new WaitForSecondsSkipFunc(1f * view.xWait, () => !isSkip);
            SoundManager5.Instance.PlaySound(string.Empty, $"effectaudio/{DataSetDef.STR_BATTLE_SOUNDS[8]}", delay:0);
            sprite.transform.DOShakePosition(1f * view.xWait, 0.1f, 35, 120, false, false);
            sprite.transform.DOScaleY(0.5f, 1f * view.xWait).SetEase(Ease.OutQuad);
            sprite.material.DOFloat(1, "_Destroyer_Value_1", 1.5f * view.xWait);
            yield return new WaitForSecondsSkipFunc(1.5f * view.xWait, () => !isSkip);
            // Forces the shake, squash and fades to their end values before the sprite is hidden.
            sprite.transform.DOComplete();
            foreach (var item in ailment)
            {
                item.SetActive(false);
            }
            sprite.enabled = false;
            // Position and scale are restored while the sprite is hidden, so a later revival
            // starts from the resting pose.
            sprite.transform.position = defaultPosition;
            sprite.transform.localScale = Vector3.one;
            yield break;
        }

        /// <summary>
        /// 再生モーション
        /// </summary>
        public IEnumerator Resuscitation()
        {
            Debug.Log($"<b>蘇生モーション：</b>{unitdata.unique}");
            // Starts at half height, the same squash that Dead's scale tween ends on, and grows
            // back to 1 below.
            sprite.transform.localScale = new Vector3(1f, 0.5f, 1f);
            isSkip = false;
            state = "Resuscitation";

            if (!clickskip.IsNull())
            {
                StopCoroutine(clickskip);
            }
            clickskip = StartCoroutine(ClickSkip(true));
            // The particle is loaded before the first wait so it is ready when the sprite
            // reappears.
            GameObject particle = AssetLoad.Load<GameObject>("particle@KYME_healCircle");
            yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => !isSkip);

            sprite.enabled = true;
            if (view.particle)
            {
                StartCoroutine(PlayParticle(particle, DataSetDef.STR_BATTLE_SOUNDS[3],
                    Beacon.Bottom));
            }
            sprite.material = ctrlSprite.shederMaterialList[3];
            sprite.material.SetFloat("_Destroyer_Speed_1", UnityEngine.Random.Range(0f, 1f));

            // The jump starts only after the unit has grown back to full height.
            yield return sprite.transform.DOScaleY(1f, 0.5f * view.xWait).SetEase(Ease.OutQuad).WaitForCompletion();
            sprite.transform.DOJump(sprite.transform.position, 1f, 1, 0.4f).SetEase(Ease.Linear);
            // Fades the dissolve value back to 0, reversing the fade to 1 in Dead.
            sprite.material.DOFloat(0, "_Destroyer_Value_1", 1.5f * view.xWait);
            yield return new WaitForSecondsSkipFunc(1.5f * view.xWait, () => !isSkip);
            sprite.transform.DOComplete();
            // The base material and resting position are restored, and the ailment particles that
            // Dead hid are shown again.
            sprite.material = ctrlSprite.shederMaterialList[0];
            sprite.transform.position = defaultPosition;
            foreach (var item in ailment)
            {
                item.SetActive(true);
            }
            yield break;
        }

        /// <summary>
        /// 蘇生と回復を同時処理する関数（暫定的）
        /// </summary>
        /// <returns></returns>
        public IEnumerator Recovery(int type, int val, Camera cam, GameObject dammageParent, GameObject panelParent, string life)
        {
            Debug.Log($"再生モーション：{unitdata.unique} / recoveryEvent={recoveryEvent}");
            // Runs Dead to its end, a short pause, then Resuscitation, each awaited in turn.
            yield return StartCoroutine(Dead());
            yield return new WaitForSecondsSkipFunc(0.25f * view.xWait, () => !isSkip);
            yield return StartCoroutine(Resuscitation());
            Debug.Log($"再生モーション終了：{unitdata.unique}");
            // Set only after both motions finish, so a caller polling this flag sees the revival
            // as complete.
            recoveryEvent = true;
            if (view.viewPlate)
            {
                // These panel calls pass c = -1 and m = 1, so the panel sits on the defence beacon
                // one step up. They read actionCode, which ActionInit sets.
                if (life == "Revive")
                {
                    //J022は復活（自分）
                    ViewPanels(type, "J022", -1, 1, cam, panelParent);
                }
                else
                {
                    //Ｊ021は再生（自分）
                    ViewPanels(type, "J021", -1, 1, cam, panelParent);
                }
            }

            // The healed amount appears after the revival motions.
            RecoveryHeal(val, cam, dammageParent);
            yield break;
        }

        public IEnumerator ClickSkip(bool full = false)
        {
            // Polls once per frame only while some reaction tween holds view.isAction above zero.
            // If the counter reaches zero first, the loop ends and isSkip stays false.
            while (view.isAction > 0)
            {
                if (Input.anyKeyDown)
                {
                    Debug.Log($"<b>{unitdata.unique}のクリック スキップ！！</b> full={full}");
                    if (full)
                    {
                        // Full mode completes every running DOTween tween, including those of
                        // other units; otherwise only this sprite's tweens complete.
                        DOTween.CompleteAll(true);
                    }
                    else
                    {
                        sprite.transform.DOComplete();
                    }
                    isSkip = true;
                    break;
                }

                yield return null;
            }

            yield break;
        }

        /// <summary>
        /// パーティクル再生
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sound"></param>
        /// <param name="beacon"></param>
        /// <param name="vec"></param>
        /// <returns></returns>
        public IEnumerator PlayParticle(GameObject obj, string sound, Beacon beacon, Transform vec = null)
        {
            // A missing prefab ends the coroutine at once, with nothing spawned or played.
            if (!obj) yield break;
            Debug.Log($"//パーティクル再生:{obj.name} 効果音：{sound} 位置：{vec}");
            GameObject eff = Instantiate(obj, gameObject.transform);
            // The effect stays 3 s unless a ParticleSystem is found, first on the root and then
            // among its children, whose main duration is used instead.
            float wait = 3.0f;
            if (eff.GetComponent<ParticleSystem>())
            {
                Debug.Log($"ルートにParticleSystemあり:{eff.name}");
                wait = eff.GetComponent<ParticleSystem>().main.duration;
            }
            else
            {
                Debug.Log($"ルートにParticleSystem無し:{eff.name}");
                if (eff.GetComponentInChildren<ParticleSystem>())
                {
                    Debug.Log($"子にParticleSystemあり");
                    wait = eff.GetComponentInChildren<ParticleSystem>().main.duration;
                }
            }

            //宛先
            if (vec == null)
            {
                // With no explicit transform, the beacon enum value indexes guideBeacons to place
                // the effect.
                eff.transform.position = guideBeacons[(int)beacon].transform.position;
            }
            else
            {
                eff.transform.position = vec.position;

            }
            EffectData.SetSortingOrder(U, eff, -1);

            // The instance is listed while it plays so WaitClick can destroy it if the action ends
            // first.
            effectList.Add(eff);

            //音源再生
            if(!sound.IsEmpty())
            {
                SoundManager5.Instance.PlaySound(string.Empty, $"effectaudio/{sound}", delay:0);
            }

            float nextTime = Time.realtimeSinceStartup;
            // パーティクル再生
            yield return new WaitForSecondsRealtime(wait * view.xWait);
            nextTime = Time.realtimeSinceStartup-nextTime;
            Debug.Log($"--[<{obj.name}>パーティクル再生待ち時間({wait})：{nextTime.ToString("0.00000")}]");

            effectList.Remove(eff);

            // WaitClick may already have destroyed the instance, so it is destroyed here only if
            // it still exists.
            if (eff)
                Destroy(eff);

            yield break;
        }

        public void SwitchAilmentParticle(bool b)
        {
            // The list can still be null if Start has not run yet.
            if (ailment.IsNull())
                return;
            foreach (var item in ailment)
            {
                item.SetActive(b);
            }
        }

        /// <summary>
        /// 回復量表示
        /// </summary>
        private void RecoveryHeal(int v, Camera cam, GameObject obj)
        {
            Debug.Log($"UnitMotionControl.RecoveryHeal() ++数値表示++");

            // Always uses the Recovery number prefab, parented under obj.
            GameObject dmgObj = Instantiate(
                        damageTextPrefab[(int) DamageNumberId.Recovery],
                        obj.transform
                        );
            dmgObj.name = $"{this.D}組-{this.U}番 DM={v}";
            dmgObj.SetActive(false);
            var dam = dmgObj.GetComponent<DamageView>();
            Debug.Log($"guideBeacons[( int )Beacon.Damage]={guideBeacons[0]}");
            // The number is anchored to damage beacon 0 with a 50-unit upward offset, higher than
            // ViewDamage's zero offset.
            dam.Init(this.D * 6 + this.U, cam, obj, guideBeacons[0], new Vector2(0f, 50f),this.view,this);

            string dmgs = v.ToString();
            // The amount goes through a string and back, so v reaches SetDamage unchanged.
            dam.SetDamage("Heal", int.Parse(dmgs));
            dmgObj.SetActive(true);
            dam.Play();
            view.damageObjects.Add(dmgObj);
        }

        /// <summary>
        /// Shows the number right away and ends in the same frame; the coroutine form just lets
        /// callers yield on it.
        /// </summary>
        public IEnumerator Damage(ActionCode _ac, Camera cam,GameObject obj)
        {
            ViewDamage(_ac, cam, obj);
            yield break;
        }

        /// <summary>
        /// ダメージ量表示（再生モーションにより座標を移動させる都合上、UMCからではなくここから全てを行う）
        /// </summary>
        /// <param name="_ac"></param>
        /// <param name="cam"></param>
        /// <param name="obj"></param>
        private void ViewDamage(ActionCode _ac, Camera cam, GameObject obj)
        {
            Debug.Log($"UnitMotionControl.ViewDamage() ++数値表示++");
            // Actions with no value text show no number.
            if (_ac.value.IsNull())
                return;

            // Type 0 shows the Damage prefab and any other type the Heal prefab, but a mode of
            // "Heal" overrides both with Recovery.
            int type = _ac.type == 0 ? (int)DamageNumberId.Damage : (int)DamageNumberId.Heal;
            type = _ac.mode == "Heal" ? (int)DamageNumberId.Recovery : type;
            GameObject dmgObj = Instantiate(
                        damageTextPrefab[type],
                        obj.transform
                        );
            dmgObj.name = $"{this.D}組-{this.U}番 DM={_ac.value}";
            dmgObj.SetActive(false);
            var dam = dmgObj.GetComponent<DamageView>();
            Debug.Log($"guideBeacons[( int )Beacon.Damage]={guideBeacons[0]}");
            dam.Init(this.D * 6 + this.U, cam, obj, guideBeacons[0], new Vector2(0f, 0f), this.view, this);

            // Trailing marker characters are stripped before parsing; "120!" becomes 120. Any
            // other non-digit text makes int.Parse throw.
            string fltxt = _ac.value.TrimEnd('&', '!', '#', '$', '%');
            dam.SetDamage(_ac.mode, int.Parse(fltxt));

            dmgObj.SetActive(true);
            dam.Play();
            view.damageObjects.Add(dmgObj);
        }


        /// <summary>
        /// パネル表示
        /// </summary>
        public IEnumerator Panel(ActionCode ac, Camera cam, GameObject parent)
        {
            Debug.Log($"パネル表示[{D},{U}]");
            // Shows the attack, defence and environment groups in that order, one frame apart.
            for (int m=0;m<3;m++)
            {
                List<string> _tmp = new List<string>();
                switch (m)
                {
                    default:
                    case 0: _tmp = ac.panels.att; break;
                    case 1: _tmp = ac.panels.def; break;
                    case 2: _tmp = ac.panels.env; break;
                }

                for (int c=0; c< _tmp.Count; c++)
                {
                    // Entries after the first empty one in a group are not shown.
                    if (_tmp[c].IsEmpty())
                        break;
                    ViewPanels(ac.type, _tmp[c], c, m, cam, parent);
                }
                yield return null;
            }

            yield break;
        }

        /// <summary>
        /// パネル表示設定
        /// </summary>
        /// <param name="type"> 攻撃タイプ：0=通常，1=魔法，2=スキル</param>
        /// <param name="fn">パネルファイル名</param>
        /// <param name="c">パネルカウント</param>
        /// <param name="m">パネル表示モード</param>
        /// <returns></returns>
        private void ViewPanels(int type, string fn, int c, int m, Camera cam, GameObject parent)
        {
            if (String.IsNullOrEmpty(fn))
                return;
            Transform attr;
            Vector2 addp;
            // Vertical steps between stacked panels. Range actions use 24 for defence and 20 for
            // environment; other actions use 30 for both.
            List<int> yaddress = new List<int>() { 30, 24, 20 };
            string v = string.Empty;
            switch (m)
            {
                default:
                case 0:
                    attr = guideBeacons[1];
                    // Attack panels stack downward 36 units each; c = 2 sits at -72.
                    addp = new Vector2(0f, -36 * c);
                    v = "攻撃";
                    break;
                case 1:
                    attr = guideBeacons[2];
                    // Defence panels stack upward; a range action with c = 2 gives 48, a non-range
                    // one gives 60.
                    addp = new Vector2(0f, yaddress[actionCode.range ? 1 : 0] * c);
                    v = $"防御({yaddress[actionCode.range ? 1 : 0]})";
                    break;
                case 2:
                    attr = guideBeacons[3];
                    addp = new Vector2(0f, yaddress[actionCode.range ? 2 : 0] * c);
                    v = $"環境({yaddress[actionCode.range ? 2 : 0]})";
                    break;
            }

            Debug.Log($"[{v}]パネル表示開始[{c}]->位置：{attr.position}");
            GameObject plateObj = Instantiate(
                skillPanelPrefab,
                parent.transform
                );
            plateObj.SetActive(true);
            plateObj.name = $"パネル {this.D}組-{this.U}番　pv={fn}";
            var plate = plateObj.GetComponent<PlateView>();
            // For skills, the range setting is passed to the plate as 1 or 2, or as 0 for
            // non-range actions.
            if (type == (int)SkillDef.Skill)
            {
                plate.multipleDef = actionCode.range ? 1 : 0;
                plate.multipleEnv = actionCode.range ? 2 : 0;
            }
            // The plate receives the same D * 6 + U index as the damage numbers.
            plate.Init(this.D * 6 + this.U, cam, parent, attr, addp, view, this);
            plate.SetPlate(fn);
            plate.Play(0.05f,this.D,this.U,c,m);
        }

        /// <summary>
        /// 状態異常パーティクル表示
        /// </summary>
        /// <param name="id"></param>
        /// <param name="standby"></param>
        public void SetAilment(List<string> id, bool standby=false)
        {
            Debug.Log($"{unitdata.unique}<standby:{standby}>(UnitOrder:{sprite.sortingOrder}).状態異常[{D},{U}]:{String.Join("/",id.ToArray())}");
            // Existing ailment particles are destroyed first, so the list passed in replaces the
            // current set.
            ClearAilment();
            for (int i = 0; i < id.Count; i++)
            {
                if (id[i].IsEmpty())
                {
                    continue;
                }

                if (ailment.Contains(ailmentPrefab[enumAilment[id[i]]]))
                    continue;

                GameObject obj = Instantiate(
                    ailmentPrefab[enumAilment[id[i]]],
                    transform
                    );

                // Standby units draw their ailments just above their own sprite; acting units pass
                // -1 to SetSortingOrder instead.
                if (standby)
                {
                    EffectData.SetSortingOrder(U, obj, sprite.sortingOrder + 1);
                }
                else
                {
                    EffectData.SetSortingOrder(U, obj, -1);
                }
                ailment.Add(obj);
            }
        }

        public void ClearAilment()
        {
            // Creates the list lazily in case this runs before Start.
            if (ailment.IsNull())
                ailment = new List<GameObject>();

            foreach (GameObject d in ailment)
            {
                Debug.Log($"パーティクル消去：{d.name}");
                Destroy(d);
            }

            ailment.Clear();
        }

        /// <summary>
        /// クリック待機状態
        /// </summary>
        private IEnumerator WaitClick()
        {
            // Waits with a duration of -1 and a condition on !view.isClickSkip, then tears down
            // the action display.
            yield return new WaitForSecondsSkipFunc(-1, () => !view.isClickSkip);
            isClick = false;
            sprite.enabled = false;

            foreach (GameObject d in effectList)
            {
                // Entries that are already destroyed are skipped.
                if (d.IsNull())
                    continue;
                Destroy(d);
            }
            ClearAilment();
            effectList.Clear();
            // The sprite goes back to the resting spot captured when the action or last reaction
            // started.
            sprite.transform.position = defaultPosition;
            Debug.Log($"※MotionCtrl:クリック待機通過：{this.gameObject.name}");
            yield break;
        }

        public void DelPlateList(GameObject obj)
        {
            plates.Remove(obj);
        }
    }
}
