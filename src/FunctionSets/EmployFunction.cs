/*
 * Runs the spawning and retiring of player units against a chosen heroine, and checks and pays
 * what spawning costs. The shared employData holds the selected heroine, unit, medals and titles,
 * plus the results computed from them: rank, cost and status. UpdateEmployData refreshes cost
 * through GetCost and, when a heroine is set, status through SetEmployStatus. ErrorCheck compares
 * that cost with saved items, resources and the heroine's points, and CreatePayed deducts it.
 * OnCreateUnit and OnRejectUnit change release, parent, mother bonus, titles and rank, then
 * refresh the unit's status. OnOpenCheck and UpdataEmployParent adjust saved item and unit flags
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using DataSet;
using UnityEngine;

namespace FunctionSets
{
    public class EmployFunction : FunctionSetBase
    {
        /// <summary>
        /// Shared selection and result state; most methods read or overwrite its fields rather than
        /// taking them as arguments.
        /// </summary>
        public EmployData employData = new EmployData();
        public string OnRejectUnitDialog = "退役させますか？";

        public void OnOpenCheck()
        {
            Debug.Log("LDRecipeDataSet.Instance = " + LDRecipeDataSet.Instance);

            // Maps item id to item, skipping empty ids; a repeated non-empty id would make Add
            // throw.
            var dict = new Dictionary<string, ItemData>();
            for (var i = 0; i < UserDataSet.Save.itemData.Count; i++)
            {
                var x = UserDataSet.Save.itemData[i];
                if (x.id.IsEmpty())
                {
                    continue;
                }

                dict.Add(x.id, x);
            }

            // Keeps only the first recipe seen for each unit index.
            var dictList = new Dictionary<int, RecipeDataSet>();
            for (var i = 0; i < LDRecipeDataSet.Instance.Count; i++)
            {
                var x = LDRecipeDataSet.Instance[i];
                if (dictList.ContainsKey(x.index) == false)
                {
                    dictList.Add(x.index, x);
                }
            }

            // One pass in list order: an item is opened when the item named by its openItem is
            // already open. An item opened here does not open another item that was checked
            // earlier in the same pass.
            for (var i = 0; i < UserDataSet.Save.itemData.Count; i++)
            {
                var item = UserDataSet.Save.itemData[i];
                if (item.open == false)
                {
                    if (item.openItem.IsEmpty() == false)
                    {
                        // Every non-empty openItem must be an id collected above, or this lookup
                        // throws.
                        if (dict[item.openItem].open)
                        {
                            item.open = true;
                        }
                    }
                }
            }

            // Units still at release -1 move to 0 when their recipe's openItem is open; units
            // without a recipe are left alone.
            for (var i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
            {
                var unit = UserDataSet.Save.unitData.player[i];
                if (unit.release == -1)
                {
                    if (dictList.ContainsKey(unit.index))
                    {
                        var rdata = dictList[unit.index];
                        if (rdata.openItem.IsEmpty() == false)
                        {
                            if (dict[rdata.openItem].open)
                            {
                                unit.release = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the recipe's mother value for the selected heroine, or -1 when the unit, the
        /// heroine or the recipe is missing.
        /// </summary>
        public int GetEvaluation(UnitData ud)
        {
            var ret = -1;
            if (ud != null && employData.heroineData != null)
            {
                var rcData = LDRecipeDataSet.Instance.Find(x => x.index == ud.index);
                if (rcData != null)
                {
                    ret = rcData.mother[employData.heroineData.mother];
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the spawn cost. Counts are tallied per item slot: medals and recipe magna add to
        /// slots, and anything above the stock of the item at 579 + slot spills into slot 0 and
        /// into a material price.
        /// </summary>
        public EmployData.EmployCost GetCost(UnitData ud)
        {
            var ret = new EmployData.EmployCost();

            if (ud != null)
            {
                // Slot 0 collects the overflow; slots 1 to 42 map to saved items 580 to 621.
                var cnt = new int[43];

                for (var i = 0; i < 2; i++)
                {
                    if (employData.medal[i] != null)
                    {
                        // A medal with index 581 lands in slot 2.
                        var idx = employData.medal[i].index - 579;
                        cnt[idx]++;
                    }
                }

                var rcData = LDRecipeDataSet.Instance.Find(x => x.index == ud.index);
                if (rcData != null)
                {
                    // Recipe magna position i adds to slot i, so a magna list longer than 43
                    // entries would overrun cnt.
                    for (var i = 0; i < rcData.magna.Count; i++)
                    {
                        if (rcData.magna[i] > 0)
                        {
                            cnt[i] += rcData.magna[i];
                        }
                    }
                }

                var price = 0;
                for (var j = 1; j < cnt.Length; j++)
                {
                    var itemData = UserDataSet.Save.itemData[579 + j];
                    if (cnt[j] > itemData.max)
                    {
                        var sa = cnt[j] - itemData.max;
                        cnt[0] += sa;
                        price += sa * itemData.price;
                    }
                }

                for (var j = 1; j < cnt.Length; j++)
                {
                    if (cnt[j] > 0)
                    {
                        var itemData = UserDataSet.Save.itemData[579 + j];
                        // Each needed slot is recorded with its full count and the current stock,
                        // and any item that is not yet open adds to submedal, which ErrorCheck
                        // rejects.
                        ret.AddMedalCost(itemData.id, cnt[j], itemData.max);
                        if (itemData.open == false)
                        {
                            ret.submedal++;
                        }
                    }
                }

                ret.addmedal = cnt[0];
                ret.addcost = price;
                // EmployCost also rewrites employData.rank and prices by the selected unit, not by
                // ud.
                ret.addpay = ud.pay == -1 ? 0 : EmployCost();
                ret.addpaytype = ud.unitDatas.pay;
                ret.addlp = ud.cost;

                Debug.Log("ret.addpaytype=" + ret.addpaytype);
            }

            return ret;
        }

        /// <summary>
        /// Allows an item whose rarity is within the unit's growth letter: E up to 2, D up to 3, C
        /// up to 4, B up to 5, A up to 6, S below 10. Any other value, including null, allows
        /// everything.
        /// </summary>
        public bool GetEmployGrowth(UnitData ud, ItemData im)
        {
            var ret = false;

            switch (ud.unitDatas.growth)
            {
                case "E":
                    ret = im.rare <= 2;
                    break;
                case "D":
                    ret = im.rare <= 3;
                    break;
                case "C":
                    ret = im.rare <= 4;
                    break;
                case "B":
                    ret = im.rare <= 5;
                    break;
                case "A":
                    ret = im.rare <= 6;
                    break;
                case "S":
                    ret = im.rare < 10;
                    break;
                default:
                    ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Tiers a heroine by spawn count: chaos gives 5, and 21+, 16+, 11+ and 5+ give 4 down to
        /// 1, so a count of 12 gives 2. Below 5 gives 0.
        /// </summary>
        public int GetEmployState(int n)
        {
            var type = 0;
            if (_user.heroineData[n].spawns.chaos)
            {
                return 5;
            }
            else if (_user.heroineData[n].spawns.count >= 21)
            {
                return 4;
            }
            else if (_user.heroineData[n].spawns.count >= 16)
            {
                return 3;
            }
            else if (_user.heroineData[n].spawns.count >= 11)
            {
                return 2;
            }
            else if (_user.heroineData[n].spawns.count >= 5)
            {
                return 1;
            }
            return type;
        }

        /// <summary>
        /// Same tiering as the index overload, applied to a heroine passed in directly.
        /// </summary>
        public int GetEmployState(HeroineData hd)
        {
            var type = 0;
            if (hd.spawns.chaos)
            {
                return 5;
            }
            else if (hd.spawns.count >= 21)
            {
                return 4;
            }
            else if (hd.spawns.count >= 16)
            {
                return 3;
            }
            else if (hd.spawns.count >= 11)
            {
                return 2;
            }
            else if (hd.spawns.count >= 5)
            {
                return 1;
            }
            return type;
        }

        /// <summary>
        /// Rank is 10 plus the rank of each non-null title and is stored as employData.rank. The
        /// cost is (rank + 5) times the square of (selected unit cost + 2). Example: title ranks 3
        /// and 4 give rank 17, and a unit cost of 1 gives 22 × 3 × 3 = 198.
        /// </summary>
        public int EmployCost()
        {
            var ret = 10;
            for (var i = 0; i < employData.titles.Length; i++)
            {
                if (employData.titles[i] == null)
                {
                    continue;
                }

                ret = ret + employData.titles[i].rank;
            }

            employData.rank = ret;

            Debug.Log("産卵ユニットの等級値：" + employData.rank);

            ret = ret + 5;

            var sa = employData.selectUnit.cost + 2;

            Debug.Log("雇用コスト：" + (ret * sa * sa));
            return ret * sa * sa;
        }

        /// <summary>
        /// Rebuilds the unit's stats from its dominion; creation and rejection call this last so
        /// that bonuses, titles and rank are included.
        /// </summary>
        public void CalcStatus(UnitData ud)
        {
            ud.GetStatusRefresh(ud.dominion);
        }

        private int GetMotherIndex(UnitData ud)
        {
            return GetMotherIndex(ud, employData.heroineData.mother);
        }

        /// <summary>
        /// Same lookup as GetEvaluation, but it falls back to DataSetDef.NONINDEX instead of -1.
        /// </summary>
        private int GetMotherIndex(UnitData ud, int heroinIndex)
        {
            var ret = DataSetDef.NONINDEX;
            if (ud != null)
            {
                var rcData = LDRecipeDataSet.Instance.Find(x => x.index == ud.index);
                if (rcData != null)
                {
                    ret = rcData.mother[heroinIndex];
                }
            }

            return ret;
        }

        /// <summary>
        /// Applies the bonus for the recipe's mother value only when that value is above NONINDEX.
        /// The value is returned either way.
        /// </summary>
        public int SetMotherBonus(UnitData ud)
        {
            var mIndex = GetMotherIndex(ud);

            if (mIndex > DataSetDef.NONINDEX)
            {
                ud.motherBonus = ExtraConstants.EMPLOY_ADD_COMP[mIndex];
            }
            return mIndex;
        }

        /// <summary>
        /// Skips the recipe lookup entirely when the heroine index is not above NONINDEX.
        /// </summary>
        public int SetMotherBonus(UnitData ud, int heroinIndex)
        {
            var mIndex = DataSetDef.NONINDEX;

            if (heroinIndex > DataSetDef.NONINDEX)
            {
                mIndex = GetMotherIndex(ud, heroinIndex);
                if (mIndex > DataSetDef.NONINDEX)
                {
                    ud.motherBonus = ExtraConstants.EMPLOY_ADD_COMP[mIndex];
                }
            }
            return mIndex;
        }

        private void ResetMotherBonus()
        {
            employData.selectUnit.motherBonus = 0;
            employData.selectUnit.parent = DataSetDef.NONINDEX;
        }

        private void ResetMotherBonus(UnitData ud)
        {
            ud.motherBonus = 0;
            ud.parent = DataSetDef.NONINDEX;
        }

        /// <summary>
        /// Titles are always cleared first, but they are placed only when the array has at most two
        /// entries. Each non-null title goes to the slot matching its array position.
        /// </summary>
        private void SetTitle(UnitData ud)
        {
            ud.DelSkillTitleAll();

            if (employData.titles != null && employData.titles.Length <= 2)
            {
                for (var i = 0; i < employData.titles.Length; i++)
                {
                    if (employData.titles[i] == null)
                    {
                        continue;
                    }

                    ud.SetSkillTitleSkill(i, employData.titles[i].index, employData.titles[i]);
                }
            }
        }

        private void ResetTitle()
        {
            employData.selectUnit.DelSkillTitleAll();
        }

        private void ResetTitle(UnitData ud)
        {
            ud.DelSkillTitleAll();
        }

        /// <summary>
        /// Applies creation to the selected unit itself, then recomputes cost and status, which may
        /// also drop the selection.
        /// </summary>
        public void OnCreateUnit()
        {
            Debug.Log("産卵");
            OnCreateUnitProc(employData.selectUnit);
            UpdateEmployData();
        }

        /// <summary>
        /// Previews creation on a new UnitData built from ud and returns it.
        /// </summary>
        public UnitData OnCreateUnit(UnitData ud)
        {
            Debug.Log("産卵チェック  " + ud.unique);
            var unit = new UnitData(ud);
            OnCreateUnitProc(unit);
            return unit;
        }

        private void OnCreateUnitProc(UnitData ud)
        {
            // The parent must be set before SetMotherBonus, and the rank must come from
            // employData.rank as last computed by EmployCost.
            ud.SetRelease(1);
            ud.SetParent(employData.heroineData.mother);

            ud.unique        = employData.unique;
            employData.unique = ud.unique;

            // The loyalty reset happens only while employ still equals the initial value, because
            // employ is incremented further down.
            if (ud.employ == DataSetDef.INIT_EMPLOY)
            {
                ud.loyalty = ExtraConstants.INIT_VALOR;
            }

            ud.SetValor();

            //雇用時レベル
            ud.levelData.rank = employData.rank;

            SetMotherBonus(ud);

            SetTitle(ud);

            // This employ count is what UpdataEmployParent tests against 0.
            ud.employ++;
            ud.hp.SetNow1();

            CalcStatus(ud);

            Debug.Log("standby = " + ud.standby + "    release = " + ud.release);
        }

        public void OnRejectUnit()
        {
            Debug.Log("退役");
            OnRejectUnitProc(employData.selectUnit);
            UpdateEmployData();
        }

        public UnitData OnRejectUnit(UnitData ud)
        {
            Debug.Log("退役チェック");
            var unit = new UnitData(ud);
            OnRejectUnitProc(unit);
            return unit;
        }

        /// <summary>
        /// Undoes creation: removes the unit from its division, sets release to 0, clears the
        /// bonus, parent and titles, and restores the base rank. Equipment is unequipped before the
        /// final stat refresh.
        /// </summary>
        public void OnRejectUnitProc(UnitData ud)
        {
            FunctionSet.Instance.division.RejectUnitDivision(ud.index);
            ud.hp.ClearBattleMax();
            ud.SetRelease(0);
            ResetMotherBonus(ud);
            ResetTitle(ud);

            //雇用時レベル
            ud.levelData.rank = ud.unitDatas.rank;

            //装備品を解除
            FunctionSet.Instance.equip.OnRejectUnitEquip(ud);

            ud.GetStatusRefresh(ud.dominion);
        }

        public void UpdateEmployDataCost()
        {
            employData.cost = GetCost(employData.selectUnit);
        }

        /// <summary>
        /// Drops the selected unit when its recipe marks this heroine's mother as -1. Cost and
        /// status are then computed for a null unit, which yields empty results.
        /// </summary>
        public void UpdateEmployData()
        {
            if (employData.heroineData != null && employData.selectUnit != null)
            {
                var rcData = LDRecipeDataSet.Instance.Find(x => x.index == employData.selectUnit.index);
                if (rcData.mother[employData.heroineData.mother] == -1)
                {
                    employData.selectUnit = null;
                }
            }

            UpdateEmployDataProc(employData.selectUnit);
        }

        private void UpdateEmployDataProc(UnitData ud)
        {
            // Cost is computed before status, so employData.rank has already been updated by
            // GetCost when SetEmployStatus reads it.
            employData.cost = GetCost(ud);
            if (employData.heroineData != null)
            {
                employData.status = SetEmployStatus(ud);
            }
        }

        /// <summary>
        /// Units whose category matches the first category string are reported as they are. All
        /// others are reported through a creation preview, so the stats include the mother bonus
        /// and titles.
        /// </summary>
        private EmployData.EmployStatus SetEmployStatus(UnitData ud)
        {
            var ret = new EmployData.EmployStatus();

            if (ud != null)
            {
                UnitData copyUnit;
                if (ud.unitDatas.category == DataSetDef.STR_UNITDATASET_CATEGORY[0])
                {
                    copyUnit = ud;
                }
                else
                {
                    copyUnit = OnCreateUnit(ud);
                }

                if (copyUnit != null)
                {
                    ret.state   = GetMotherIndex(copyUnit);
                    ret.divine  = copyUnit.divine.ToArray();
                    // The rank is read before EmployCost below runs again and rewrites it.
                    ret.rank    = employData.rank;
                    ret.pow     = copyUnit.POW;
                    ret.def     = copyUnit.DEF;
                    ret.spd     = copyUnit.SPD;
                    ret.wis     = copyUnit.WIS;
                    ret.special = copyUnit.special;
                    ret.cost    = EmployCost();

                    Debug.Log("ud = " + ud.unique + "(" + ud.POW + ", " + ud.DEF + ", " + ud.SPD + ", " + ud.WIS + ")");
                    Debug.Log("ud2 = " + copyUnit.unique + "(" + copyUnit.POW + ", " + copyUnit.DEF + ", " + copyUnit.SPD + ", " + copyUnit.WIS + ")");
                    Debug.Log("ud2 = " + _user.unitData.player[copyUnit.index].unique + "(" + _user.unitData.player[copyUnit.index].POW + ", " + _user.unitData.player[copyUnit.index].DEF + ", " + _user.unitData.player[copyUnit.index].SPD + ", " + _user.unitData.player[copyUnit.index].WIS + ")");
                }
            }
            return ret;
        }

        /// <summary>
        /// True only when both selections exist and the unit's parent differs from the heroine's
        /// mother.
        /// </summary>
        public bool ErrorCheckParentMother()
        {
            if (employData.selectUnit != null && employData.heroineData != null)
            {
                return employData.selectUnit.parent != employData.heroineData.mother;
            }

            return false;
        }

        public bool ErrorPreCheck()
        {
            return ErrorCheck().IsEmpty();
        }

        /// <summary>
        /// Returns the first failing reason as a message, or an empty string when spawning can go
        /// ahead. The order matters: the first check fails whenever the heroine or unit is missing,
        /// which keeps the later heroineData reads from being reached with null.
        /// </summary>
        public string ErrorCheck()
        {
            var error = false;

            if (employData.heroineData != null && employData.selectUnit != null)
            {
                var rcData = LDRecipeDataSet.Instance.Find(x => x.index == employData.selectUnit.index);
                // The recipe refusal is computed here but reported only after every cost check has
                // passed.
                error = rcData.mother[employData.heroineData.mother] == -1;
            }

            if (ErrorCheckParentMother() == false)
            {
                return "すでに産卵済みです。";
            }
            if (employData.cost.addlp > employData.heroineData.spawns.pointNow)
            {
                return "LPが足りません。";
            }
            if (employData.cost.submedal > 0)
            {
                return "ラグナが足りません。";
            }
            // The overflow medal count from slot 0 is checked against the stock of the item with
            // this id.
            if (UserDataSet.Save.itemData.Find(x => x.id == "E15-01").max < employData.cost.addmedal)
            {
                return "ラグナが足りません。";
            }
            if (UserDataSet.Save.forceData.resource[2].now < employData.cost.addcost)
            {
                return "素材が足りません。";
            }

            // GetTotal must return at least four entries, which are compared with resources 0 to
            // 3.
            var res = employData.cost.GetTotal();
            if (UserDataSet.Save.forceData.resource[0].now < res[0])
            {
                return "コストが足りません。";
            }
            if (UserDataSet.Save.forceData.resource[1].now < res[1])
            {
                return "コストが足りません。";
            }
            if (UserDataSet.Save.forceData.resource[2].now < res[2])
            {
                return "コストが足りません。";
            }
            if (UserDataSet.Save.forceData.resource[3].now < res[3])
            {
                return "コストが足りません。";
            }

            if (error)
            {
                return "この母体では産卵できません。";
            }

            return string.Empty;
        }

        /// <summary>
        /// Overwrites the current points of every heroine returned by GetHeroine(false), whether or
        /// not spawning is open for her.
        /// </summary>
        public void SetPointNow(int lp)
        {
            var heroin = UserDataSet.Save.heroineData.GetHeroine(false);
            foreach (var hd in heroin)
            {
                hd.spawns.pointNow = lp;
            }
        }

        /// <summary>
        /// Adds points only to heroines whose spawning is open.
        /// </summary>
        public void TurnPointNowAdd(int lp)
        {
            var heroin = UserDataSet.Save.heroineData.GetHeroine(false);
            foreach (var hd in heroin)
            {
                if (hd.spawns.open == false)
                {
                    continue;
                }

                hd.spawns.TurnPointNowAdd(lp);
            }
        }

        /// <summary>
        /// Deducts the cost that ErrorCheck verified, without checking it again. Medal stock is
        /// floored at 0, while the overflow item, the resources and the points are reduced without
        /// a floor.
        /// </summary>
        public void CreatePayed()
        {
            for (var i = 0; i < employData.cost.medals.Count; i++)
            {
                var idata = UserDataSet.Save.itemData.Find(x => x.id == employData.cost.medals[i].id);
                idata.max = idata.max < employData.cost.medals[i].pay ? 0 : idata.max - employData.cost.medals[i].pay;
            }

            UserDataSet.Save.itemData.Find(x => x.id == "E15-01").max -= employData.cost.addmedal;

            var res = employData.cost.GetTotal();
            for (var i = 0; i < 4; i++)
            {
                UserDataSet.Save.forceData.resource[i].now = UserDataSet.Save.forceData.resource[i].now - res[i];
            }

            employData.heroineData.spawns.pointNow = employData.heroineData.spawns.pointNow - employData.cost.addlp;
            // This count drives the tiers in GetEmployState.
            employData.heroineData.spawns.count++;
        }

        /// <summary>
        /// Marks a fixed list of unit ids as already employed, with parent 0.
        /// </summary>
        public void UpdataEmployParent()
        {
            string[] id = {"m0006"
                                   , "m0021"
                                   , "m0056"
                                   , "m0176"
                                   , "m0284"
                                   , "m0354"
                                   , "m0365"
                                   , "m0014"
                                   , "m0067"
                                   , "m0036"
                                   , "m0013"
                                   , "m0000"
                                   , "m0043"
                                   , "m0044"
                                   , "m0028"
                                   ,"m0037" };

            UpdataEmployParent(0, id);
        }

        /// <summary>
        /// Skips ids with no unit, units at release -1 or below, and units already employed or
        /// parented. Because the parent is set here, a second run changes nothing.
        /// </summary>
        private void UpdataEmployParent(int parent, params string[] upid)
        {
            for (var i = 0; i < upid.Length; i++)
            {
                var unit = UserDataSet.Save.unitData.player.Find(x => x.id == upid[i]);
                if (unit == null)
                {
                    continue;
                }

                if (unit.release <= -1 || unit.employ != 0 || unit.parent != DataSetDef.NONINDEX)
                {
                    continue;
                }

                unit.employ = 1;
                unit.parent = parent;
            }
        }
    }
}
