/*
 * Manages player equipment and the item stock behind it. Each ItemData keeps max as the owned
 * count and equips as the count fitted to units, so max minus equips is what can still be fitted,
 * sold or used. Fitting and removal go through SetEquipItem and RemoveEquipItem, the only methods
 * here that change equips; the per-unit, per-division and all-unit entry points funnel into them.
 * Buying, selling and using scale by parVal[parIndex], so the caller sets parIndex first, and the
 * ErrorCheck methods repeat the same clamping and return an empty string when the action may go
 * ahead.
 */
using CoreSystem;
using System.Linq;
using System;
using System.Collections.Generic;
using DataSet;

namespace FunctionSets
{
    /// <summary>
    /// Most methods read the save through the inherited _user, while a few use UserDataSet.Save
    /// directly; _user returns that same object, so both see one state.
    /// </summary>
    public class EquipFunction : FunctionSetBase
    {
        /// <summary>
        /// Selects the quantity step: parVal and parStr are parallel arrays, so parIndex 2 means
        /// buying, selling or using up to 10 at once under the label x10; it must stay within 0 to
        /// 2.
        /// </summary>
        public int parIndex = 0;
        public int[] parVal = new int[] { 1, 4, 10 };
        public string[] parStr = new string[] { "x1", "x4", "x10" };

        /// <summary>
        /// 開放条件判定処理
        /// [未使用] 無意味なため
        /// </summary>
        [Obsolete]
        public void OnOpenCheck()
        {
            // First pass indexes items by id, skipping empty ids; Dictionary.Add throws on a
            // repeated id, so ids must be unique.
            Dictionary<string, ItemData> dic = new Dictionary<string, ItemData>();
            for (int i = 0; i < (UserDataSet.Save.itemData.Count); i++)
            {
                ItemData im = UserDataSet.Save.itemData[i];
                if (!im.id.IsEmpty())
                {
                    dic.Add(im.id, im);
                }
            }
            // Second pass opens each closed item whose prerequisite is open. It runs once in list
            // order, so for a chain where A opens B and B opens C, C opens in the same call only
            // if B comes before C in itemData.
            for (int i = 0; i < (UserDataSet.Save.itemData.Count); i++)
            {
                ItemData im = UserDataSet.Save.itemData[i];

                if (!im.open)
                {
                    if (!im.openItem.IsEmpty())
                    {
                        // 条件解放
                        if (dic[im.openItem].open)
                        {
                            im.open = true;
                        }

                    }
                }
            }


        }

        /// <summary>
        /// 装備装着実行処理
        /// </summary>
        public void SetEquipItem(UnitData ud, int equipIndex, ItemData im, bool e = false)
        {
            // Only acts when the unit's slot type matches the item's equipType id; a mismatch
            // changes nothing and logs nothing.
            if (ud.unitDatas.equipID[equipIndex] == im.equipType.id)
            {
                // The old piece is removed first so its item's equips count drops before the new
                // one is counted.
                RemoveEquipItem(ud, equipIndex);

                // A new EquipData copied from the item's dataset fills the slot, its skills are
                // attached for that slot, and status is recomputed so stats reflect the new gear.
                EquipData ed = new EquipData();
                ed.Set(im.dataset);
                ud.equips[equipIndex] = ed;
                ud.SetSkillEquip(equipIndex, ed);

                ud.GetStatusRefresh(ud.dominion);

                // With e true the slot is filled without raising the item's equips count.
                if (!e)
                {
                    im.equips++;
                }
                UnityEngine.Debug.Log("SetEquipItem({0},{1})".Params(equipIndex, ud.equips[equipIndex].index));
            }
        }

        /// <summary>
        /// 装備解除実行処理
        /// </summary>
        public void RemoveEquipItem(UnitData ud, int equipIndex)
        {
            UnityEngine.Debug.Log("RemoveEquipItem    " + ud.unique + "    " + equipIndex);
            // A unit in a division whose enable is false is left untouched; a unit with no
            // division passes.
            DivisionData dd = ud.DIVISION;
            if (dd != null && dd.enable == false) return;

            // Slot index -1 marks an empty slot, so empty slots are skipped.
            if (ud.equips[equipIndex].index != -1)
            {
                // The fitted piece is matched back to its stock item by index and that item's
                // equips count drops by one, freeing a copy.
                ItemData im = UserDataSet.Save.itemData.Find(a => a.index == ud.equips[equipIndex].index);
                im.equips--;
                // Skills from the old piece are detached before the slot is replaced, and the
                // fresh EquipData is given the slot's type from unitDatas.equipID.
                ud.DelSkillEquip(equipIndex);
                ud.equips[equipIndex] = new EquipData();
                ud.equips[equipIndex].equipID = ud.unitDatas.equipID[equipIndex];

                ud.GetStatusRefresh(ud.dominion);
                UnityEngine.Debug.Log("OnEjectEquip({0},{1})".Params(equipIndex, ud.equips[equipIndex].index));
            }
        }

        /// <summary>
        /// 指定部隊員に装備を装着
        /// </summary>
        public void OnDropEquip(int n, UnitData ud, ItemData im)
        {
            // The optional e is left false, so the item's equips count rises.
            SetEquipItem(ud, n, im);
        }

        /// <summary>
        /// 指定部隊員から装備を除去
        /// </summary>
        public void OnEjectEquip(int n, UnitData ud)
        {
            RemoveEquipItem(ud, n);
        }

        /// <summary>
        /// 指定部隊の隊員すべてに装備を装着
        /// </summary>
        public void OnDivisionSetEquip(DivisionData dd)
        {
            UnityEngine.Debug.Log("OnDivisionSetEquip");
            if (dd.IsLeader)
            {
                if (dd.enable == true)
                {
                    OnSetDivisionEquip(dd);
                }
            }
        }

        /// <summary>
        /// 指定部隊の隊員から装備を除去
        /// </summary>
        public void OnDivisionEjectEquip(DivisionData dd)
        {
            UnityEngine.Debug.Log("OnDivisionEjectEquip");
            if (dd.IsLeader)
            {
                if (dd.enable == true)
                {
                    OnRejectDivisionEquip(dd);
                }
            }
        }

        /// <summary>
        /// 全部隊員に装備を装着
        /// </summary>
        public void OnDivisionAllSetEquip()
        {
            UnityEngine.Debug.Log("OnDivisionAllSetEquip");
            OnSetDivisionEquipAll();
        }

        /// <summary>
        /// 全部隊員から装備を解除
        /// </summary>
        public void OnDivisionAllEjectEquip()
        {
            UnityEngine.Debug.Log("OnDivisionAllEjectEquip");
            OnRejectDivisionEquipAll();
        }

        /// <summary>
        /// 全ユニットから装備を解除(出撃済み含む)
        /// </summary>
        public void OnXDivisionAllEjectEquip()
        {
            UnityEngine.Debug.Log("OnXDivisionAllEjectEquip");
            // Passes checkNonDivision true, so only released units that belong to no division are
            // cleared.
            OnRejectUnitEquipAll(true, true);
        }


        /// <summary>
        /// 全ユニットから装備を解除
        /// </summary>
        public void OnUnitAllEjectEquip()
        {
            // Default arguments clear released units that have no division or an enabled one.
            OnRejectUnitEquipAll();
        }



        /// <summary>
        /// 装備購入実行処理
        /// </summary>
        public void OnEquipBay(ItemData im)
        {
            // Quantity is the step clamped to the room left under limit. Example: step 4, limit
            // 10, max 8 gives marginMax 2, so 2 are added and 2 times price is charged; at limit
            // nothing happens.
            int sel = parVal[parIndex];
            int marginMax = im.limit - im.max;
            if (marginMax > 0)
            {
                sel = sel > marginMax ? marginMax : sel;


                // コスト処理
                int price = sel * im.price;
                im.max += sel;
                // Equip type 15 is paid from resource slot 2, every other type from slot 3;
                // OnEquipSale and CostCheck use the same mapping.
                int index = im.equipType.id == 15 ? 2 : 3;
                _user.forceData.resource[index].now -= price;

                // Items with a material also consume cost units of it per item bought, taken from
                // the material item's max.
                if (!im.material.IsEmpty())
                {
                    // 素材
                    ItemData mim = _user.itemData.Find(a => a.id == im.material);
                    mim.max -= im.cost * sel;
                }
            }
        }

        /// <summary>
        /// 装備売却実行処理
        /// </summary>
        public void OnEquipSale(ItemData im)
        {
            // Only copies not fitted to units can be sold. Example: max 5, equips 3, step 10 gives
            // margin 2, so max drops to 3 and 2 times saleprice is refunded.
            int sel = parVal[parIndex];
            int margin = im.max - im.equips;

            if (margin > 0)
            {
                sel = sel > margin ? margin : sel;

                im.max -= sel;
                int index = im.equipType.id == 15 ? 2 : 3;
                _user.forceData.resource[index].now += sel * im.saleprice;
            }


        }
        /// <summary>
        /// 装備使用処理
        /// </summary>
        public void OnEquipUse(ItemData im)
        {
            // Uses the same spare-count clamp as selling, removes the copies first, then applies
            // their effect once with n equal to the clamped count.
            int sel = parVal[parIndex];
            int margin = im.max - im.equips;

            if (margin > 0)
            {
                sel = sel > margin ? margin : sel;

                im.max -= sel;

                EquipUseFunction(sel, im);
            }


        }


        /// <summary>
        /// 使用効果関数
        /// </summary>
        public void EquipUseFunction(int n, ItemData im)
        {
            // Each effect scales with n. Resource slots 0, 1 and 2 are the ones the messages call
            // food, magic power and materials; ids with no case here change nothing.
            switch (im.id)
            {
                // 食料少
                case "E14-01":
                    {
                        UserDataSet.Save.forceData.resource[0].now += 5000 * n;
                        InformationCutinControl.QueueInfoNow(0, "食料 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-01,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 魔力少
                case "E14-02":
                    {
                        UserDataSet.Save.forceData.resource[1].now += 5000 * n;
                        InformationCutinControl.QueueInfoNow(0, "魔力 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-02,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 資材少
                case "E14-03":
                    {
                        UserDataSet.Save.forceData.resource[2].now += 5000 * n;
                        InformationCutinControl.QueueInfoNow(0, "資材 " + 5000 * n + " を手に入れた！,2,itemresource@E14:E14-03,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 食料中
                case "E14-04":
                    {
                        UserDataSet.Save.forceData.resource[0].now += 25000 * n;
                        InformationCutinControl.QueueInfoNow(0, "食料 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-04,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 魔力中
                case "E14-05":
                    {
                        UserDataSet.Save.forceData.resource[1].now += 25000 * n;
                        InformationCutinControl.QueueInfoNow(0, "魔力 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-05,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 資材中
                case "E14-06":
                    {
                        UserDataSet.Save.forceData.resource[2].now += 25000 * n;
                        InformationCutinControl.QueueInfoNow(0, "資材 " + 25000 * n + " を手に入れた！,2,itemresource@E14:E14-06,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 食料大
                case "E14-07":
                    {
                        UserDataSet.Save.forceData.resource[0].now += 50000 * n;
                        InformationCutinControl.QueueInfoNow(0, "食料 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-07,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 魔力大
                case "E14-08":
                    {
                        UserDataSet.Save.forceData.resource[1].now += 50000 * n;
                        InformationCutinControl.QueueInfoNow(0, "魔力 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-08,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 資材大
                case "E14-09":
                    {
                        UserDataSet.Save.forceData.resource[2].now += 50000 * n;
                        InformationCutinControl.QueueInfoNow(0, "資材 " + 50000 * n + " を手に入れた！,2,itemresource@E14:E14-09,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // HP回復小
                case "E14-10":
                    {
                        // Example: using 3 at once gives AddHp(300) and a message showing 300.
                        AddHp(100 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 100 * n + " 回復！,2,itemresource@E14:E14-10,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 経験値
                case "E14-11":
                    {
                        AddExperience(500 * n);
                        InformationCutinControl.QueueInfoNow(0, "全雇用ユニットの経験値を " + 500 * n + " 獲得！,2,itemresource@E14:E14-11,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // HP回復中
                case "E14-12":
                    {
                        AddHp(400 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 400 * n + " 回復！,2,itemresource@E14:E14-12,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // HP回復大
                case "E14-13":
                    {
                        AddHp(1200 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 1200 * n + " 回復！,2,itemresource@E14:E14-13,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 忠誠度低下
                case "E14-14":
                    {
                        // Passes a negative value to lower loyalty while the message shows the
                        // positive amount.
                        AddLoyalty(-10 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員の忠誠度が " + 10 * n + " 下がった！,2,itemresource@E14:E14-14,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // 忠誠度上昇
                case "E14-15":
                    {
                        AddLoyalty(10 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員の忠誠度が " + 10 * n + " 上がった！,2,itemresource@E14:E14-15,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // HP回復特大
                case "E14-16":
                    {
                        AddHp(4800 * n);
                        InformationCutinControl.QueueInfoNow(0, "編成師団員のHPを " + 4800 * n + " 回復！,2,itemresource@E14:E14-16,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // ラグナストーン少
                case "E14-17":
                    {
                        // Stone items add copies to the stock item E15-01 rather than to a
                        // resource: n for this id, 4 times n for E14-18.
                        UserDataSet.Save.itemData.Find(a => a.id == "E15-01").max += n;
                        InformationCutinControl.QueueInfoNow(0, "無のラグナストーンを " + n + " 個手に入れた！,2,itemresource@E14:E14-17,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;
                // ラグナストーン中
                case "E14-18":
                    {
                        UserDataSet.Save.itemData.Find(a => a.id == "E15-01").max += 4 * n;
                        InformationCutinControl.QueueInfoNow(0, "無のラグナストーンを " + 4 * n + " 個手に入れた！,2,itemresource@E14:E14-18,effectaudio/ads01_comedy-sound_07", "cut2");
                    }
                    break;

            }
        }

        /// <summary>
        /// Adds val to current HP of each unit that CheckUnit(j) accepts in each player division;
        /// divisions whose CheckUnit() returns 0 are skipped whole.
        /// </summary>
        public void AddHp(int val)
        {
            for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
            {
                if (UserDataSet.Save.divisions.player[i].CheckUnit() == 0) continue;
                for (int j = 0; j < UserDataSet.Save.divisions.player[i].unit.Count; j++)
                {
                    if (UserDataSet.Save.divisions.player[i].CheckUnit(j))
                    {
                        UserDataSet.Save.divisions.player[i].unit[j].hp.now += val;
                    }
                }
            }
        }
        /// <summary>
        /// Walks the same units as AddHp, and calls ForcedReject on each unit right after changing
        /// its loyalty, whether val is positive or negative.
        /// </summary>
        public void AddLoyalty(int val)
        {
            for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
            {
                if (UserDataSet.Save.divisions.player[i].CheckUnit() == 0) continue;
                for (int j = 0; j < UserDataSet.Save.divisions.player[i].unit.Count; j++)
                {
                    if (UserDataSet.Save.divisions.player[i].CheckUnit(j))
                    {
                        UserDataSet.Save.divisions.player[i].unit[j].loyalty += val;
                        UserDataSet.Save.divisions.player[i].unit[j].ForcedReject();
                    }
                }
            }
        }
        /// <summary>
        /// Unlike AddHp and AddLoyalty, this reaches every player unit with release equal to 1, in
        /// a division or not.
        /// </summary>
        public void AddExperience(int val)
        {
            for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
            {
                if (UserDataSet.Save.unitData.player[i].release == 1)
                {
                    UserDataSet.Save.unitData.player[i].levelData.exp += val;
                }
            }

        }

        /// <summary>
        /// Returns true when the resource cannot pay. It repeats OnEquipBay's clamp; at limit the
        /// quantity becomes 0 and the price 0, which is why ErrorCheckBuy tests MaxCheck first.
        /// </summary>
        public bool CostCheck(ItemData im)
        {
            int sel = parVal[parIndex];
            int marginMax = im.limit - im.max;

            sel = sel > marginMax ? marginMax : sel;
            int price = sel * im.price;
            int index = im.equipType.id == 15 ? 2 : 3;
            return _user.forceData.resource[index].now < price;
        }

        /// <summary>
        /// Returns true when the material stock is short for the clamped quantity; items with no
        /// material always pass.
        /// </summary>
        public bool MaterialCheck(ItemData im)
        {
            if (!im.material.IsEmpty())
            {
                int sel = parVal[parIndex];
                int marginMax = im.limit - im.max;
                sel = sel > marginMax ? marginMax : sel;
                // 素材

                ItemData mim = _user.itemData.Find(a => a.id == im.material);

                return mim.max < im.cost * sel;
            }
            return false;
        }

        /// <summary>
        /// True only when max equals limit exactly.
        /// </summary>
        public bool MaxCheck(ItemData im)
        {
            return im.limit == im.max;
        }

        /// <summary>
        /// True when every owned copy is fitted, leaving none to sell or use.
        /// </summary>
        public bool SaleCheck(ItemData im)
        {
            return (im.max - im.equips) == 0;
        }



        /// <summary>
        /// Checks run in order and the first failure's message is returned: stock limit, then cost,
        /// then material; an empty string means the purchase may proceed.
        /// </summary>
        public string ErrorCheckBuy(ItemData im)
        {
            if (MaxCheck(im))
            {
                return "所持上限です。";
            }
            if (CostCheck(im))
            {
                return "コストが足りません。";
            }
            if (MaterialCheck(im))
            {
                return "素材が足りません。";
            }

            return string.Empty;
        }

        public string ErrorCheckSale(ItemData im)
        {
            if (SaleCheck(im))
            {
                return "個数が足りません。";
            }
            return string.Empty;
        }


        /// <summary>
        /// Uses the same spare-copy test as selling.
        /// </summary>
        public string ErrorCheckUse(ItemData im)
        {
            if (SaleCheck(im))
            {
                return "個数が足りません。";
            }
            return string.Empty;
        }

        /// <summary>
        /// 指定スロットに装着可能な最高レアの装備を取得
        /// </summary>
        public ItemData GetEquipRare(UnitData ud, int n)
        {
            // Candidates must match the slot's type and have a spare copy; sorted by rare
            // descending, the first is returned, with ties kept in itemData order since
            // OrderByDescending is stable, and null when none.
            List<ItemData> items = _user.itemData.FindAll(a => a.equipType.id == ud.unitDatas.equipID[n] && a.max - a.equips > 0);
            items = items.OrderByDescending(a => a.rare).ToList();
            if (items.Count > 0)
            {
                return items[0];
            }
            return null;
        }

        /// <summary>
        /// ユニットに設定出来る装備の指定
        /// </summary>
        [Obsolete]
        public void OnSetUnitEquipExec(UnitData ud)
        {
            // Treats a slot as empty by a blank name and fills slots 0 and 1 through
            // UnitData.SetEquipItem instead of this class's method.
            ItemData im = GetEquipRare(ud, 0);
            if (im != null && string.IsNullOrEmpty(ud.equips[0].name))
            {
                ud.SetEquipItem(0, im);
            }
            im = GetEquipRare(ud, 1);
            if (im != null && string.IsNullOrEmpty(ud.equips[1].name))
            {
                ud.SetEquipItem(1, im);
            }
        }

        /// <summary>
        /// 部隊員に設定出来る装備の装着
        /// </summary>
        public void OnSetDivisionEquip(DivisionData dd)
        {
            if (dd.IsLeader)
            {
                if (dd.enable == true)
                {
                    List<UnitData> uds = dd.unit;
                    for (int i = 0; i < (uds.Count); i++)
                    {
                        if (dd.CheckUnit(i))
                        {
                            // Only slots 0 and 1 are filled, and only when empty (index -1).
                            for (int j = 0; j < (2); j++)
                            {

                                // Each SetEquipItem raises equips, so later units see fewer
                                // spares: with one spare copy of the best item, only the first
                                // qualifying unit gets it and the next falls to a lower rarity.
                                ItemData im = GetEquipRare(dd.unit[i], j);
                                if (im != null && uds[i].equips[j].index == -1)
                                {
                                    SetEquipItem(uds[i], j, im);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出撃ユニットに設定出来る装備の装着
        /// </summary>
        public void OnSetDivisionEquipAll()
        {
            for (int i = 0; i < (_user.divisions.player.Count); i++)
            {
                OnSetDivisionEquip(_user.divisions.player[i]);
            }
        }


        /// <summary>
        /// 部隊員から装備の解除
        /// </summary>
        public void OnRejectUnitEquip(UnitData ud)
        {
            // Clears slots 0 and 1; each call may return early for a unit in a disabled division.
            RemoveEquipItem(ud, 0);
            RemoveEquipItem(ud, 1);
        }

        /// <summary>
        /// 部隊員の装備を全解除
        /// </summary>
        public void OnRejectDivisionEquip(DivisionData dd)
        {

            if (dd.IsLeader)
            {
                if (dd.enable == true)
                {
                    List<UnitData> uds = dd.unit;
                    for (int i = 0; i < (uds.Count); i++)
                    {
                        if (dd.CheckUnit(i))
                        {
                            OnRejectUnitEquip(uds[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全部隊の隊員の装備全解除
        /// </summary>
        public void OnRejectDivisionEquipAll()
        {
            for (int i = 0; i < (_user.divisions.player.Count); i++)
            {
                OnRejectDivisionEquip(_user.divisions.player[i]);
            }
        }

        /// <summary>
        /// 待機ユニットの装備全解除
        /// </summary>
        public void OnRejectUnitEquipAll(bool checkRelease = true, bool checkNonDivision = false)
        {
            for (int i = 0; i < (_user.unitData.player.Count); i++)
            {
                UnitData ud = _user.unitData.player[i];
                DivisionData dd = ud.DIVISION;
                // && binds tighter than ||: with checkRelease the unit needs release 1 and either
                // no division or an enabled one; without it every unit passes. checkNonDivision
                // further limits to units with no division.
                if (!checkRelease || checkRelease && ud.release == 1 && (dd == null || dd.enable == true))
                {
                    if (!checkNonDivision || checkNonDivision && dd == null)
                    {
                        OnRejectUnitEquip(ud);
                    }
                }
            }
        }

        public void OnSetEquipUnitEquipExec(UnitData ud, int equipIndex, ItemDataSet ids)
        {
            // Hands the slot and item set straight to UnitData.SetEquip, bypassing this class's
            // equips counting.
            ud.SetEquip(equipIndex, ids);
        }
    }
}
