/*
 * Game-loop hooks that run at each stage of a mission, map, turn and battle, changing the shared
 * save data in _user and handing work to the subsystems on FunctionSet.Instance. A map starts with
 * mapData.result at 0, and OnEndCheck sets it to 1 or 2 when an end condition is met.
 * OnMapSceneEnd then reads that result, folds the per-map missions counter into the total turn
 * count and clears the map state. Enemy turns queue attacks picked at random by EnemyAttack, and
 * OnOpenCheck repeatedly unlocks items and player units whose required item is already open.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace FunctionSets
{
    /// <summary>
    /// Keeps no state of its own; every hook reads or writes _user, UserDataSet.Save or
    /// FunctionSet.Instance.
    /// </summary>
    public class GameLoopEvents : FunctionSetBase
    {
        public GameLoopEvents()
        {
        }

        [System.Obsolete]
        public void OnSceneLoaded()
        {
            Debug.Log("Call OnSceneLoaded".Yellow());

        }

        /// <summary>
        /// Sets firstMapScene so the next map entered counts as the first one, then resets the
        /// per-mission battle data.
        /// </summary>
        public void OnMissionStart()
        {
            Debug.Log("Call OnMissionStart".Yellow());

            //初回のマップに入る

            _user.mapData.firstMapScene = true;

            //ミッション情報の初期化

            _user.gameData.InitMissionBattleDatas();
        }

        /// <summary>
        /// Clears the result so that OnEndCheck starts each map from 0. missions goes up here and
        /// again in every OnTurnStart, so it counts the map start plus each turn.
        /// </summary>
        public void OnMapSceneStart()
        {
            Debug.Log("Call OnMapSceneStart".Yellow());

            //リザルトの初期化
            _user.mapData.SetWinCount();
            _user.mapData.result = 0;
            _user.divisions.ClearForceAll();

            //移動可能な部隊のロック解除
            FunctionSet.Instance.division.UnLockDivision(true);

            //戦術時間の追加
            _user.gameData.missions++;
        }

        /// <summary>
        /// Runs once per player turn. It unlocks divisions, advances missions and the week clock,
        /// resets the battle count and adds 10 turn points.
        /// </summary>
        public void OnTurnStart()
        {
            Debug.Log("Call OnTurnStart".Yellow());
            //移動可能な部隊のロック解除
            FunctionSet.Instance.division.UnLockDivision(true);

            //戦術時間の追加
            _user.gameData.missions++;

            _user.gameData.weekTime.IncTime();

            _user.gameData.InitCountBattle();

            FunctionSet.Instance.employ.TurnPointNowAdd(10);
        }

        public void OnTurnEnd()
        {
            Debug.Log("Call OnTurnEnd".Yellow());


            FunctionSet.Instance.division.OnTurnEndProc();
        }

        public void OnBattle()
        {
            Debug.Log("Call OnBattle".Yellow());
        }

        /// <summary>
        /// Player battles and enemy battles (OnEnemyTurnBattleEnd) both finish with the same map
        /// check.
        /// </summary>
        public void OnBattleEnd()
        {
            Debug.Log("Call OnBattleEnd".Yellow());
            OnMapCheck();
        }

        public void OnPleyerMove()
        {
            Debug.Log("Call OnPleyerMove".Yellow());
        }

        /// <summary>
        /// The attacks are queued first and the reinforcements after them, so both come from the
        /// same front-line state.
        /// </summary>
        public void OnEnemyTurnStart()
        {
            Debug.Log("Call OnEnemyTurnStart".Yellow());

            _user.mapData.AddEnemyCue(EnemyAttack());

            _user.mapData.AddEnemyCueReinforcements();
        }

        public void OnEnemyTurnBattleEnd()
        {
            Debug.Log("Call OnEnemyTurnBattleEnd".Yellow());
            OnMapCheck();
        }

        public void OnEnemyTurnEnd()
        {
            Debug.Log("Call OnEnemyTurnEnd".Yellow());
            // The domestic turn-end step runs before recovery, so anything it reads still sees HP
            // from before the heal.
            FunctionSet.Instance.domestic.TurnEndProc();

            //ターン終了時HP回復
            FunctionSet.Instance.division.TurnRecoveryForce();
        }


        /// <summary>
        /// Runs the division map check, then removes divisions from the UI data, but only when UI
        /// data has been created.
        /// </summary>
        public void OnMapCheck()
        {
            Debug.Log("Call OnMapCheck".Yellow());

            //マップチェック試検
            FunctionSet.Instance.division.OnMapCheckProc();

            if (_user.mapData.UIDatas != null)
            {
                _user.mapData.UIDatas.RemoveDivisions();
            }
        }

        public enum EndState
        {
            PlayerBattle,   //プレイヤーの戦闘後
            EnemyBattle,    //敵の戦闘後
            PlayerHeld,     //プレイヤーの保持後
            EnemyHeld,      //敵の保持後
            TrunEnd,        //ターン終了時
        }

        /// <summary>
        /// Writes mapData.result only when a condition is met; if none is met, the earlier value
        /// stays. Mode 1 handles only PlayerBattle. Every other mode decides from town counts or
        /// from the mission counter.
        /// </summary>
        public void OnEndCheck(EndState st)
        {
            MapDataControl mapData = _user.mapData;

            if (mapData.headData.mode == 1)
            {
                //ランクマップの時は「対象敵を全滅かターンをクリア」

                switch (st)
                {
                    case EndState.PlayerBattle:
                        // A battle result of -1 or -3 gives 1. Any other result gives 2, but only
                        // once winCount has dropped to 0.
                        if (_user.gameData.battleData.result == -1 ||
                            _user.gameData.battleData.result == -3)
                        {
                            _user.mapData.result = 1;
                        }
                        else if (mapData.winCount == 0)
                        {
                            _user.mapData.result = 2;
                        }
                        break;
                    default:
                        break;
                }

            }
            else
            {
                switch (st)
                {
                    case EndState.PlayerBattle:

                        // A negative battle result after a player battle gives 1, but only when
                        // TargetTownCheck(false) finds no towns left for that side.
                        if (UserDataSet.Save.gameData.battleData.result < 0)
                        {
                            if (TargetTownCheck(IsPlayer: false))
                            {
                                _user.mapData.result = 1;
                            }
                        }

                        break;
                    case EndState.EnemyBattle:

                        if (UserDataSet.Save.gameData.battleData.result > 0)
                        {
                            if (TargetTownCheck(IsPlayer: true))
                            {
                                _user.mapData.result = 2;
                            }
                        }

                        break;
                    case EndState.PlayerHeld:
                        if (TargetTownCheck(IsPlayer: false))
                        {
                            _user.mapData.result = 1;
                        }
                        break;
                    case EndState.EnemyHeld:
                        if (TargetTownCheck(IsPlayer: true))
                        {
                            _user.mapData.result = 2;
                        }
                        break;
                    case EndState.TrunEnd:

                        // For winCondition 1 with winData 10 and provision 8: missions 8 gives 2
                        // (8 < 10, 8 >= 8), and missions 10 gives 1. The winData test comes first,
                        // so if both hold the result is 1.
                        if (_user.mapData.headData.winCondition == 1)
                        {
                            if (_user.gameData.missions >= _user.mapData.headData.winData)
                            {
                                _user.mapData.result = 1;
                            }
                            else if (_user.gameData.missions >= _user.gameData.missionData.provision)
                            {
                                _user.mapData.result = 2;
                            }
                        }
                        else if (_user.gameData.missions > _user.gameData.missionData.provision)
                        {
                            //スタンダードの条件はとりあえず固定
                            _user.mapData.result = 2;
                        }
                        break;
                }
            }

            Debug.Log("Call OnEndCheck = {0}".Params(_user.mapData.result).Yellow());
        }

        /// <summary>
        /// Returns true when GetEnableDminionHeadCount(0, IsPlayer) is 0, meaning nothing is left
        /// on the queried side.
        /// </summary>
        public bool TargetTownCheck(bool IsPlayer)
        {
            int count = _user.mapData.GetEnableDminionHeadCount(0, IsPlayer);
            Debug.LogFormat("TargetTownCheck({0}:{1}) = {2}:{3}", 0, 0, count, 0);
            return (count == 0);
        }

        //マップが終了した時の
        public void OnMapSceneEnd()
        {
            // Steps that read missions must come before it is reset to 0: it is added to turn and
            // copied into missionBattleDatas[3] first.
            Debug.Log("Call OnMapSceneEnd".Yellow());

            //ここで戦闘データを削除する

            _user.mapData.firstMapScene = true;

            _user.mapData.ClearData();

            //トータルのミッションを増やせ
            _user.gameData.turn += _user.gameData.missions;

            //トータルの戦術データをコピーする
            _user.gameData.missionBattleDatas[3] = _user.gameData.missions;
            _user.gameData.IncTurn();

            //マップ毎の戦術時間を消す
            _user.gameData.missions = 0;

            if (_user.mapData.result == 1)
            {
                // Only result 1 triggers an extra domestic turn-end step on leaving the map.
                FunctionSet.Instance.domestic.TurnEndProc();
            }


            _user.divisions.ClearForceAll();

            //メニューロックデータリセット
            UserDataSet.Save.mapData.ResetMenuLock();
        }

        public void OnMissionEnd()
        {
            Debug.Log("Call OnMissionEnd".Yellow());
        }

        /// <summary>
        /// 敵が自分に攻撃を仕掛けてくる場所を決める
        /// </summary>
        /// <returns></returns>
        public List<UIMapData> EnemyAttack()
        {
            // Each entry describes one town that sends at least one enemy corps against a
            // front-line neighbour.
            List<UIMapData> selectList = new List<UIMapData>();

            MapDataControl.FrontLines fl = _user.mapData.GetFrontLines();
            foreach (MapData map in fl.Keys)
            {
                if (map.IsCorps())
                {
                    bool b = false;
                    UIMapData a = new UIMapData();
                    // Each town has three corps slots, and empty slots are skipped.
                    for (int i = 0; i < 3; i++)
                    {
                        if (map.corps[i] != string.Empty)
                        {
                            DivisionData dd = _user.divisions.enemy.Find((d) => { return d.id == map.corps[i]; });

                            // Random.Range(int,int) excludes the upper bound, so num falls in 0 to
                            // 99.
                            int num = UnityEngine.Random.Range(0, 100);
                            //戦闘発生率とりあえず２倍
                            int twice = (!fl.upper) ? 2 : 1;
                            // The chance doubles when fl.upper is false. With progress 30 that
                            // gives enableRange 60, so rolls 0 to 60 attack: 61 out of 100.
                            int enableRange = dd.enemyDivision.progress * twice;
                            Debug.Log("EnemyAttack({0}) = {1}<={2}".Params(dd.unique, num, enableRange).Red());
                            // A corps with progress 0 never attacks, whatever the roll. Corps that
                            // don't attack are kept in unselectUnit.
                            if (dd.enemyDivision.progress != 0 && enableRange >= num)
                            {
                                a.selectUnit[i] = dd;
                                b = true;
                            }
                            else
                            {
                                a.unselectUnit.Add(dd);
                            }
                        }
                    }

                    // A town is added only if at least one corps attacks. Its target is picked at
                    // random from that town's front-line neighbours.
                    if (b)
                    {
                        a.selectTown = map;
                        int idx = UnityEngine.Random.Range(0, fl[map].Count);
                        a.targetTown = fl[map][idx];
                        selectList.Add(a);
                    }
                }
            }

            return selectList;
        }

        public List<UIMapData> EnemyReinforcements(List<DivisionData> que)
        {
            List<UIMapData> selectList = new List<UIMapData>();


            Debug.Log("reinforcements".Field(que.Count));

            MapDataControl.FrontLines fl = _user.mapData.GetFrontLines();
            List<MapData> keys = new List<MapData>(fl.Keys);
            int length = keys.Count;
            List<MapData> getKeys = new List<MapData>();
            // Picks and removes a random key on each pass, which shuffles the front-line towns so
            // that reinforcements aren't always placed in the same order.
            for (int i = 0; i < length; i++)
            {
                int rand = UnityEngine.Random.Range(0, keys.Count);
                getKeys.Add(keys[rand]);
                keys.RemoveAt(rand);
            }
            for (int i = 0; i < getKeys.Count; i++)
            {
                getKeys[i].SetEnemyReinforcements(selectList, que);
            }


            //不足対応
            if (que.Count > 0)
            {
                List<MapData>[] fle = _user.mapData.GetEnablePlayerEnemy();
                length = fle[1].Count;
                getKeys.Clear();
                for (int i = 0; i < length; i++)
                {
                    int rand = UnityEngine.Random.Range(0, fle[1].Count);
                    getKeys.Add(fle[1][rand]);
                    // Taking entries out of fle[1] empties the returned list itself while the
                    // shuffled copy is built.
                    fle[1].RemoveAt(rand);
                }
                for (int i = 0; i < getKeys.Count; i++)
                {
                    getKeys[i].SetEnemyReinforcements(selectList, que);
                }
            }
            return selectList;
        }

        public void OnOpenCheck()
        {

            Debug.Log("Call OnOpenCheck".Yellow());

            // Maps item id to item, leaving out empty ids. Dictionary.Add throws if two items
            // share an id.
            Dictionary<string, ItemData> checkItems = new Dictionary<string, ItemData>();
            for (int i = 0; i < UserDataSet.Save.itemData.Count; i++)
            {
                var h = UserDataSet.Save.itemData[i];
                if (!h.id.IsEmpty())
                {
                    checkItems.Add(h.id, h);
                }
            }

            //アイテムの参照解除
            OnOpenCheckItem(checkItems);

            Dictionary<int, RecipeDataSet> rec = new Dictionary<int, RecipeDataSet>();
            var legRec = LDRecipeDataSet.Instance;
            for (int i = 0; i < legRec.Count; i++)
            {
                var h = legRec[i];
                // If several recipes share an index, only the first one found is kept.
                if (!rec.ContainsKey(h.index))
                {
                    rec.Add(h.index, h);
                }
            }

            // Items are unlocked before units, because unit unlocking reads the open flags of
            // items.
            OnOpenCheckUnit(rec, checkItems);
        }

        /// <summary>
        /// When an item opens, the scan starts again from the beginning through recursion, so
        /// chains resolve in any order. Example: A is open, B needs A and C needs B, with C listed
        /// first. The first pass opens B, and the restarted pass opens C. openItem is looked up
        /// directly, so it must be a key in ch.
        /// </summary>
        public void OnOpenCheckItem(Dictionary<string, ItemData> ch)
        {
            List<string> keys = new List<string>(ch.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                var h = ch[keys[i]];
                if (!h.open)
                {
                    if (!h.openItem.IsEmpty())
                    {
                        if (ch[h.openItem].open)
                        {
                            h.open = true;
                            OnOpenCheckItem(ch);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A release value of -1 marks a locked unit, and 0 unlocks it. It uses the same
        /// restart-after-unlock scan as the item check, with the recipe at the unit's index giving
        /// the required item.
        /// </summary>
        public void OnOpenCheckUnit(Dictionary<int, RecipeDataSet> rdc, Dictionary<string, ItemData> ch)
        {
            for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
            {
                var h = UserDataSet.Save.unitData.player[i];
                if (h.release == -1)
                {
                    if (rdc.ContainsKey(h.index))
                    {
                        RecipeDataSet r = rdc[h.index];
                        if (!r.openItem.IsEmpty())
                        {
                            if (ch[r.openItem].open)
                            {
                                h.release = 0;
                                OnOpenCheckUnit(rdc, ch);
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Setting firstMapScene together with the phase makes the next map entered count as the
        /// first one.
        /// </summary>
        public void SetMissionPhase(int n)
        {
            Debug.Log("Call SetMissionPhase".Yellow());

            _user.mapData.firstMapScene = true;
            _user.mapData.missionPhase = n;
        }
    }
}
