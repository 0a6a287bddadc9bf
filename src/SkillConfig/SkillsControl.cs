/*
 * Holds a unit's serialized skill list and runs those skills through battle timing, status
 * calculation and per-round upkeep. Most executors copy a filtered selection of the list, by mode,
 * timing, hierarchy or id, into a temporary SkillsControl that shares the same SkillBase objects.
 * BattleSkillExecCalc then sorts that copy by hierarchy, binds each skill to its source and target
 * divisions and units with setBase, and gathers the strings returned by execCalac. Unit stats are
 * built in three passes: StatusExecCalc for permanent values, Status2ExecCalc for work-table buffs
 * and multipliers, and Status3ExecCalc for day/night, loyalty and clamping, which
 * BattleStatusExecCalc runs in that order. RoundEnd counts skills down and removes expired ones,
 * and the Del overloads call each removed skill's own Del before dropping it.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using UnityEngine;
using DataSet;

namespace SkillConfig
{
    /// <summary>
    /// Only the skill list is marked as a data member, so it is the one piece of this object that
    /// serialization stores. Every other value is computed on demand or read from the UnitData and
    /// DivisionData passed into the calculation methods.
    /// </summary>
    [DataContract]
    public class SkillsControl : DataSetBase
    {
        /// <summary>
        /// Shared state for every filter, executor and remover below. The temporary controls built
        /// by the executors hold references to these same SkillBase objects, so changes made
        /// through them (execActive, counts, Del calls) reach the skills kept here.
        /// </summary>
        [DataMember]
        public List<SkillBase> skill;

        /// <summary>
        /// Starts with an empty list so Count, FindAll and the loops below work at once without
        /// null checks.
        /// </summary>
        public SkillsControl()
        {
            skill = new List<SkillBase>();
        }

        /// <summary>
        /// Builds a shallow copy through Set, so the new control and dat hold the same SkillBase
        /// instances.
        /// </summary>
        public SkillsControl(SkillsControl dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Makes a new list but adds the same SkillBase references, so changing one skill changes
        /// it in both controls while adding or removing entries does not. dat and dat.skill must
        /// not be null.
        /// </summary>
        public void Set(SkillsControl dat)
        {
            skill = new List<SkillBase>();
            for (int i = 0; i < dat.skill.Count; i++) skill.Add(dat.skill[i]);
        }

        /// <summary>
        /// Removes the list for unit idx from the static UserDataSet.skillsStrDic when that key is
        /// present; a missing key is a no-op.
        /// </summary>
        public void DelSkillsStrDic(int idx)
        {
            if (UserDataSet.skillsStrDic.ContainsKey(idx)) UserDataSet.skillsStrDic.Remove(idx);
        }

        /// <summary>
        /// Deletes and then adds, so Add never meets an existing key and the unit always ends up
        /// with a fresh empty string list.
        /// </summary>
        public void NewSkillsStrDic(int idx)
        {
            DelSkillsStrDic(idx);
            UserDataSet.skillsStrDic.Add(idx, new List<string>());
        }

        /// <summary>
        /// Marked IgnoreDataMember so the count is never written out; it always equals the size of
        /// the skill list.
        /// </summary>
        [IgnoreDataMember]
        public int SkillCount
        {
            get
            {
                return skill.Count;
            }
        }

        // SkillSaveData を返却する
        public List<SkillSaveData> GetSkillBase()
        {
            List<SkillSaveData> ss = new List<SkillSaveData>();

            // Only the first skill's unitFrom decides which string list is reset, so the list is
            // assumed to belong to one unit. With no skills the dictionary is left untouched and
            // an empty list is returned.
            if (skill.Count > 0)
            {
                NewSkillsStrDic(skill[0].unitFrom.index);
            }

            // One SkillSaveData per skill, in list order, each filled by SetDataObject from the
            // matching skill, so output index i corresponds to skill[i].
            for (int i = 0; i < skill.Count; i++)
            {
                ss.Add(new SkillSaveData());
                ss[ss.Count - 1].SetDataObject(skill[i]);
            }
            return ss;
        }

        /// <summary>
        /// Returns type names in the same order as the skill list, so position i names skill[i].
        /// </summary>
        public List<string> GetSkillType()
        {
            List<string> tplst = new List<string>();

            for (int i = 0; i < skill.Count; i++)
            {
                tplst.Add(skill[i].GetTypeName());
            }
            return tplst;
        }

        /// <summary>
        /// idx must lie in 0..Count-1; the indexer throws otherwise.
        /// </summary>
        public string GetSkillType(int idx)
        {
            return skill[idx].GetTypeName();
        }

        /// <summary>
        /// スキルを追加
        /// </summary>
        public SkillBase AddSkill(SkillBase dat, params int[] args)
        {
            // A null dat is not added and null comes back. Otherwise the same object, not a copy,
            // is both added and returned, after any overrides from args are written into it.
            if (dat != null)
            {
                // args are positional overrides: [0] power, [1] value, [2] index, [3] dominion,
                // [4] count. A field is replaced only when its argument is 0 or more, so -1 keeps
                // the skill's own value. For example, AddSkill(s, 30, -1, 2) sets power 30, leaves
                // value alone and sets index 2.
                if (args != null)
                {
                    switch (args.Length)
                    {
                        case 1:
                            //--------------------------------------------------------------------------
                            dat.power = (args[0] > -1) ? args[0] : dat.power;
                            //--------------------------------------------------------------------------
                            skill.Add(dat);
                            break;
                        case 2:
                            //--------------------------------------------------------------------------
                            dat.power = (args[0] > -1) ? args[0] : dat.power;
                            dat.value = (args[1] > -1) ? args[1] : dat.value;
                            //--------------------------------------------------------------------------
                            skill.Add(dat);
                            break;
                        case 3:
                            //--------------------------------------------------------------------------
                            dat.power = (args[0] > -1) ? args[0] : dat.power;
                            dat.value = (args[1] > -1) ? args[1] : dat.value;
                            dat.index = (args[2] > -1) ? args[2] : dat.index;
                            //--------------------------------------------------------------------------
                            skill.Add(dat);
                            break;
                        case 4:
                            //--------------------------------------------------------------------------
                            dat.power = (args[0] > -1) ? args[0] : dat.power;
                            dat.value = (args[1] > -1) ? args[1] : dat.value;
                            dat.index = (args[2] > -1) ? args[2] : dat.index;
                            dat.dominion = (args[3] >= 0) ? args[3] : dat.dominion;
                            //--------------------------------------------------------------------------
                            skill.Add(dat);
                            break;
                        case 5:
                            //--------------------------------------------------------------------------
                            dat.power = (args[0] > -1) ? args[0] : dat.power;
                            dat.value = (args[1] > -1) ? args[1] : dat.value;
                            dat.index = (args[2] > -1) ? args[2] : dat.index;
                            dat.dominion = (args[3] >= 0) ? args[3] : dat.dominion;
                            dat.count = (args[4] > -1) ? args[4] : dat.count;
                            //--------------------------------------------------------------------------
                            skill.Add(dat);
                            break;
                        // Zero arguments or more than five add the skill unchanged; a sixth or
                        // later argument never takes effect and turns off the first five as well.
                        default:
                            skill.Add(dat);
                            break;
                    }
                }
                else
                {
                    // Reached when the params array itself is passed as null; the skill goes in
                    // without overrides.
                    skill.Add(dat);
                }
            }
            return dat;
        }

        /// <summary>
        /// Adds dat only when no skill with the same id already held outranks it. If dat is
        /// accepted, every held skill with that id is removed through Del(string) first, so the
        /// newcomer replaces them and does not sit beside them.
        /// </summary>
        public SkillBase AddSkillComp(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                List<SkillBase> bsLst = GetSkill(dat.id);
                bool skillAddFlag = true;

                if (bsLst != null && bsLst.Count > 0)
                {
                    // The candidate is ranked on the values AddSkill would write: args[0] for
                    // power and args[4] for count, falling back to dat's own fields when the
                    // argument is -1. Reaching this point needs args to hold at least five
                    // entries.
                    int tmpPow = (args[0] > -1) ? args[0] : dat.power;
                    int tmpCon = (args[4] > -1) ? args[4] : dat.count;
                    for (int i = 0; i < bsLst.Count; i++)
                    {
                        // An existing skill wins when its power is higher, or when power ties and
                        // its count is equal or higher. For example, an existing power 5 count 3
                        // blocks a candidate with power 5 count 3, but a candidate with power 6
                        // gets in.
                        if (bsLst[i].power > tmpPow ||
                            ((bsLst[i].power == tmpPow) && (bsLst[i].count >= tmpCon)))
                        {
                            skillAddFlag = false;
                            break;
                        }
                    }
                }
                if (skillAddFlag)
                {
                    // Removing first means at most one skill of this id survives the add, and the
                    // removed ones get their Del() call.
                    Del(dat.id);
                    AddSkill(dat, args);
                }
            }
            return dat;
        }

        /// <summary>
        /// Any count at or above SkillBase.CHECKCOUNT is reset to SkillBase.MAXCOUNT. Because
        /// RoundEnd calls this after its decrement, such skills are topped back up every round and
        /// never run down.
        /// </summary>
        public void RefreshCount()
        {
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].count >= SkillBase.CHECKCOUNT) skill[i].count = SkillBase.MAXCOUNT;
            }
        }

        public void RoundEnd(UnitData ud)
        {
            // Runs before the decrement so that, when two or more H106 skills are present, all of
            // them start from 0 and drop to -1 together below.
            CheckH106();

            // i moves on only when the current entry stays. After a removal the next skill has
            // slid into slot i and must be checked. Del(int) returns false only for an index past
            // the end, and then i still advances so the loop ends.
            for (int i = 0; i < skill.Count;)
            {
                Dec(i);
                if (skill[i].count <= SkillBase.MINCOUNT)
                {
                    if (!Del(i)) i++;
                }
                else
                {
                    i++;
                }
            }

            // Pins long-lived counts after the decrement, so a skill whose count was at CHECKCOUNT
            // or more still reads MAXCOUNT on the next round.
            RefreshCount();
        }

        /// <summary>
        /// Lowers the count by one with no lower bound and returns the new value; RoundEnd decides
        /// removal from that value.
        /// </summary>
        public int Dec(int idx)
        {
            SkillBase sb = skill[idx];
            return sb.count = sb.count - 1;
        }

        public int GetCount(int idx)
        {
            return skill[idx].count;
        }

        /// <summary>
        /// Acts only when idx is below Count. The skill's own Del() runs before it leaves the list.
        /// Returns true when an entry was removed.
        /// </summary>
        public bool Del(int idx)
        {
            bool blf = false;
            if (skill != null && idx < skill.Count)
            {
                skill[idx].Del();

                skill.RemoveAt(idx);
                blf = true;
            }
            return blf;
        }

        /// <summary>
        /// Removes every skill with this id, calling each one's Del() first. Returns true if at
        /// least one matched and false when none did or the list is null.
        /// </summary>
        public bool Del(string id)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.id == id; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.id == id; });
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// Like Del(string), but a skill must match both the id and the dominion exactly.
        /// </summary>
        public bool Del(string id, int dom)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.id == id && a.dominion == dom; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.id == id && a.dominion == dom; });
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// A negative divIdx matches on unit index alone. Otherwise the skill must also have a
        /// non-null divFrom whose index equals divIdx. The Del() pass and the RemoveAll use the
        /// same predicate, so exactly the collected skills are removed.
        /// </summary>
        public bool Del(int unitIdx, int divIdx)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = (divIdx > -1) ?
                skill.FindAll(delegate(SkillBase a) { return a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx; })
                : skill.FindAll(delegate(SkillBase a) { return a.index == unitIdx; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    if (divIdx > -1)
                    {
                        skill.RemoveAll(delegate(SkillBase a) { return a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx; });
                    }
                    else
                    {
                        skill.RemoveAll(delegate(SkillBase a) { return a.index == unitIdx; });
                    }
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// dom -1 ignores dominion and dom 0 or more needs an exact match. Any dom below -1 matches
        /// nothing, so for example Del(id, 3, -2) removes no skills and returns false.
        /// </summary>
        public bool Del(string id, int unitIdx, int dom)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.id == id && (dom == -1 || (dom > -1 && a.dominion == dom)) && a.index == unitIdx; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.id == id && (dom == -1 || (dom > -1 && a.dominion == dom)) && a.index == unitIdx; });
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// Matches on unit index and dominion together, without looking at the id.
        /// </summary>
        public bool Del2(int idx, int dom)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.index == idx && a.dominion == dom; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.index == idx && a.dominion == dom; });
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// Matches on unit index alone; it has the same effect as Del(idx, -1) through the
        /// unitIdx/divIdx overload.
        /// </summary>
        public bool Del3(int idx)
        {
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.index == idx; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.index == idx; });
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// Drops every skill whose execActive is false, calling Del() on each first. When this
        /// control was filled from another control's list, the objects are shared, so those Del()
        /// calls reach skills the other control still holds.
        /// </summary>
        public void DelNoExecActive()
        {
            if (skill != null && skill.Count > 0)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return !a.execActive; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return !a.execActive; });
                }
            }
        }

        /// <summary>
        /// Keeps a skill when CheckAssistSkillExec(false, myDiv) accepts it or when its id is J021.
        /// Every other skill is removed by RemoveAt alone, so unlike the Del overloads no per-skill
        /// Del() runs. i advances only past kept entries.
        /// </summary>
        public void DelNoAssistActive(DataSet.DivisionData myDiv)
        {
            if (skill != null && skill.Count > 0)
            {
                for (int i = 0; i < skill.Count;)
                {
                    if (skill[i].CheckAssistSkillExec(false, myDiv))
                    {
                        i++;
                        continue;
                    }

                    if (skill[i].id == "J021") 
                    {
                        i++;
                        continue;
                    }

                    skill.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Reduces the list to the single highest-power skill without calling Del(). Slot 0 holds
        /// the running maximum and slot 1 is the next challenger. Powers [3, 5, 2]: 5 &gt; 3 drops
        /// slot 0, leaving [5, 2] with a maximum of 5; then 2 is not greater, so slot 1 goes and
        /// [5] remains.
        /// </summary>
        public void DelMin()
        {
            if (skill != null && skill.Count > 1)
            {
                int tmpMax = skill[0].power;
                while (skill.Count > 1)
                {
                    // Only a strictly higher power displaces the current maximum, so on a tie the
                    // earlier skill is kept.
                    if (skill[1].power > tmpMax)
                    {
                        tmpMax = skill[1].power;
                        skill.RemoveAt(0);
                    }
                    else
                    {
                        skill.RemoveAt(1);
                    }
                }
            }
        }

        //--------------------------------------------------------------------------
        // スキル、　値、の保持できる状態異常関連のスキルを削除
        // 単体用
        public bool DelPower(string id, int pow)
        {
            // Removes skills of this id whose power is at most pow, calling each one's Del()
            // first. For example, pow 3 removes powers 1 to 3 and keeps a power of 4. Returns true
            // when anything matched.
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = skill.FindAll(delegate(SkillBase a) { return a.id == id && a.power <= pow; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    skill.RemoveAll(delegate(SkillBase a) { return a.id == id && a.power <= pow; });
                    blf = true;
                }
            }
            return blf;
        }

        //--------------------------------------------------------------------------
        // For support skill
        public bool DelExclusionJ022(int unitIdx, int divIdx)
        {
            // Selects by unit and optional division in the same way as Del(unitIdx, divIdx),
            // except that J021 and J022 skills are spared.
            bool blf = false;
            if (skill != null)
            {
                List<SkillBase> tmpSkillsLst = (divIdx > -1) ?
                skill.FindAll(delegate(SkillBase a) { return a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx; }) :
                skill.FindAll(delegate(SkillBase a) { return a.index == unitIdx; });
                // The two ids are pruned from the candidates before any Del() runs, and the
                // RemoveAll below repeats the exclusion, so neither id is touched.
                tmpSkillsLst.RemoveAll(delegate(SkillBase a) { return a.id == "J022" || a.id == "J021"; });
                if (tmpSkillsLst != null && tmpSkillsLst.Count > 0)
                {
                    for (int i = 0; i < tmpSkillsLst.Count; i++)
                    {
                        tmpSkillsLst[i].Del();
                    }
                    if (divIdx > -1)
                    {
                        skill.RemoveAll(delegate(SkillBase a) { return a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx && a.id != "J022" && a.id != "J021"; });
                    }
                    else
                    {
                        skill.RemoveAll(delegate(SkillBase a) { return a.index == unitIdx && a.id != "J022" && a.id != "J021"; });
                    }
                    blf = true;
                }
            }
            return blf;
        }

        /// <summary>
        /// Passes the saved data to the skill at idx; idx must be in range and the list must
        /// already hold a skill there.
        /// </summary>
        public void LoadSet(int idx, SkillSaveData dat)
        {
            skill[idx].LoadSet(dat);
        }

        public void Sort()
        {
            // Ascending by hierarchy through the difference of the enum values. List.Sort is not
            // stable, so skills with equal hierarchy may change their relative order.
            skill.Sort(delegate(SkillBase a, SkillBase b) { return (a.hierarchy - b.hierarchy); });
        }

        /// <summary>
        /// 同じスキルを統合する
        /// </summary>
        public void Integrate()
        {
            // Replaces the list with the merged SkillBaseWork copies. Afterwards execCalac on
            // these entries returns null, so they contribute no messages when executed.
            skill = SkillIntegrate().skill;
        }

        /// <summary>
        /// 同じスキルを統合する
        /// パッシブは威力を加算、それ以外は絶対値の大きい方を採用
        /// </summary>
        public SkillsControl SkillIntegrate()
        {
            // Builds a separate result and leaves this list unchanged. The first skill of each id
            // is copied into a SkillBaseWork, and later skills with that id are folded into that
            // copy.
            SkillsControl rev = new SkillsControl();
            for (int i = 0; i < skill.Count;)
            {
                // The lookup runs on the result, not the source, so every later duplicate meets
                // the copy made from the first occurrence of its id.
                SkillBase tmpSkill = rev.skill.Find(delegate(SkillBase a) { return a.id == skill[i].id; });
                if (tmpSkill == null)
                {
                    rev.skill.Add(new SkillBaseWork(skill[i]));
                }
                else
                {
                    // Mode and type are read from the duplicate, not from the first copy. Item and
                    // ItemSkill duplicates are dropped without changing power.
                    if (skill[i].mode != SkillBase.SkillMode.Item && skill[i].mode != SkillBase.SkillMode.ItemSkill)
                    {
                        if (skill[i].type == SkillBase.SkillType.Passive0 || skill[i].type == SkillBase.SkillType.Passive1 || skill[i].type == SkillBase.SkillType.Passive2 || skill[i].type == SkillBase.SkillType.Passive3 ||
                        skill[i].type == SkillBase.SkillType.Passive4 || skill[i].type == SkillBase.SkillType.Passive5 || skill[i].type == SkillBase.SkillType.Passive6 || skill[i].type == SkillBase.SkillType.Passive7 ||
                        skill[i].type == SkillBase.SkillType.Passive8 || skill[i].type == SkillBase.SkillType.Passive9)
                        {
                            // Passive types add up; for example, passive powers 10 and 5 with the
                            // same id merge to 15.
                            tmpSkill.power += skill[i].power;
                        }
                        else
                        {
                            // Other types keep the value with the larger absolute size, sign
                            // included. For example, -8 then 6 keeps -8, and on equal magnitude
                            // the earlier value stays.
                            if (Math.Abs(tmpSkill.power) < Math.Abs(skill[i].power)) tmpSkill.power = skill[i].power;

                        }
                    }
                }
                i++;
            }
            // The merged result comes back ordered by hierarchy.
            rev.Sort();
            return rev;
        }

        //-------------------------------------
        public List<SkillBase> GetSkill(string id)
        {
            List<SkillBase> lst = new List<SkillBase>();
            return lst;
        }

        public List<SkillBase> GetSkill(List<string> id)
        {
            // Keeps the skills for which MyStringExtensions.NTCheckStr, given the skill's id and
            // the list, returns a non-empty string.
            return skill.FindAll(delegate(SkillBase a) { return MyStringExtensions.NTCheckStr(a.id, id, false) != string.Empty; });
        }

        //-------------------------------------
        //　タイトルスキル実行計算
        public List<string> TitleSkillExecCalc(UnitData ud)
        {
            // Runs only Title mode skills, in list order without sorting, and joins the non-empty
            // message lists they return.
            List<string> rp = new List<string>();

            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].mode == SkillBase.SkillMode.Title)
                {
                    List<string> tmp = skill[i].execCalac();
                    if (tmp != null && tmp.Count > 0) rp.AddRange(tmp);
                }
            }
            return rp;
        }

        //-------------------------------------
        //　道具スキル実行計算
        // 実行直後に取得する
        public List<string> ItemSkillExecCalc(UnitData ud)
        {
            List<string> rp = new List<string>();
            // Item status is cleared before the Item mode skills run, so their results build up
            // from zero on each call and do not stack onto the previous pass.
            ud.work.ClearItemStatus();
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].mode == SkillBase.SkillMode.Item)
                {
                    List<string> tmp = skill[i].execCalac();
                    if (tmp != null && tmp.Count > 0) rp.AddRange(tmp);
                }
            }
            return rp;
        }

        //-------------------------------------
        // 10. Status：計算関連
        //　基礎値計算
        private void CalcStatusBase(UnitData ud, AbilityData ad)
        {
            // Each stat is base × strength magnitude × CoeffBalance / 10000 plus the flat strength
            // bonus. With both factors at 100 the base passes through: a POW of 50 gives 50 × 100
            // × 100 / 10000 = 50, and then strength.pow is added.
            ad.pow = (((ud.unitDatas.POW * ud.strengthMagnitude.pow) * ud.CoeffBalance ) / 10000) + ud.strength.pow;
            ad.def = (((ud.unitDatas.DEF * ud.strengthMagnitude.def) * ud.CoeffBalance) / 10000) + ud.strength.def;
            ad.spd = (((ud.unitDatas.SPD * ud.strengthMagnitude.spd) * ud.CoeffBalance) / 10000) + ud.strength.spd;
            ad.wis = (((ud.unitDatas.WIS * ud.strengthMagnitude.wis) * ud.CoeffBalance) / 10000) + ud.strength.wis;
        }

        //　称号持ちスキル
        private void CalcStatusTitleSkill(UnitData ud, AbilityData ad)
        {
            // The returned messages are discarded; only what ud.work.status holds once the title
            // skills have run is added to the four stats.
            TitleSkillExecCalc(ud);
            ad.pow += ud.work.status.pow;
            ad.def += ud.work.status.def;
            ad.spd += ud.work.status.spd;
            ad.wis += ud.work.status.wis;
        }

        //　限界突破計算
        private void CalcStatusLimitBonus(UnitData ud, AbilityData ad)
        {
            // The bonus shrinks as cost grows and repeats every three ranks. With cost 16 it is 50
            // / (4 + 0.5) ≈ 11.1; at rank 5, rank % 3 = 2 gives ≈ 22.2. That value is truncated
            // and added to pow and def only, and ranks that are multiples of 3 give 0.
            DOUBLE lb = (50 / (((DOUBLE)(float)ud.cost).Sqrt + 0.5));
            lb *= (ud.levelData.rank % 3);
            ad.pow += (int)lb;
            ad.def += (int)lb;
        }

        //　武勲計算
        private void CalcStatusValor(UnitData ud, AbilityData ad)
        {
            // Valor above 25 adds to pow and def, and valor below 25 subtracts. With valor 45 and
            // cost 25: (45 - 25) / 2 / 5 = 2 for each. spd and wis get 0.
            DOUBLE vr = (ud.valor - 25.0) / 2.0 / ((DOUBLE)(float)ud.cost).Sqrt;
            DOUBLE vd = (ud.valor - 25.0) / 2.0 / ((DOUBLE)(float)ud.cost).Sqrt;

            //　ステ合理化対応
            ad.Add((int)vr, (int)vd, 0, 0);
        }

        //　子供ボーナス計算
        private void CalcStatusMother(UnitData ud, AbilityData ad)
        {
            // Only units with a parent index above NONINDEX get the bonus: the full motherBonus
            // goes to pow, def and spd, and half of it to wis.
            if (ud.parent > DataSetDef.NONINDEX) ad.Add(ud.motherBonus ,ud.motherBonus, ud.motherBonus, (ud.motherBonus / 2));
        }

        //　倍率計算
        private void CalcStatusMagnitude(UnitData ud, AbilityData ad)
        {
            // tmp holds the stats from before scaling, so the experience factor adds to them and
            // does not replace them.
            AbilityData tmp = new AbilityData(ad);

            DOUBLE expMag = ((DOUBLE)(float)ud.levelData.exp).Sqrt;

            // With exp 10000, sqrt is 100. A pow of 50 becomes 5 after ×0.1, 7 after +2 (100 /
            // 50), and 57 once tmp is added back; a magnitude of 100 leaves it at 57, before any
            // rounding inside Mul.
            ad.Mul(expMag / 1000);
            ad.Add((int)(expMag / 50));
            ad.Add(tmp);
            ad.Mul(((DOUBLE)(float)ud.magnitude / 100));

        }

        //　道具適用
        private void CalcStatusItemSkill(UnitData ud ,AbilityData ad)
        {
            // このステ計算条件になるときはまだ道具の値が設定されていない
            ItemSkillExecCalc(ud);
            // Adds the item totals that ItemSkillExecCalc rebuilt just above, so the item skills
            // must run before this Add.
            ad.Add(ud.work.itemStatus);
        }

        //　Buff C000,C008
        private void CalcLTribe(UnitData ud, AbilityData ad)
        {
            // Like the other single-line wrappers here, this hands one ud.work table to
            // CalcStatusSkillAdd, which adds one number to all four stats.
            CalcStatusSkillAdd(ad, ud.work.CalcLTribe);
        }

        //　M030: 初期ステを％加算
        private void CalcL030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcL030);
        }

        //　C005:ステ中に作用するスキル(神託)
        private void CalcLDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcLDivine);
        }

        // M004:戦術リンクの実行
        private void CalcL04Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcL04Status);
        }

        //　M053:統率の実行
        private void CalcM053(UnitData ud, AbilityData ad)
        {
            // Uses the quarter variant, so pow, def and spd get the full value and wis gets a
            // quarter of it.
            CalcStatusSkillAddWisQuarter(ad, ud.work.CalcM053);
        }

        //　倍率計算 ===================================================

        //　H002: 分隊異常(攻防速)※
        private void CalcNTribe(UnitData ud, AbilityData ad)
        {
            // Like the other debuff wrappers, this hands one ud.work table to CalcStatusSkillSub,
            // which subtracts one number from all four stats.
            CalcStatusSkillSub(ad, ud.work.CalcNTribe);
        }

        //　Debuff: [攻防速]異常系(攻防速)
        private void CalcN030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcN030);
        }

        //　A047: 神託の拒否
        private void CalcNDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcNDivine);
        }

        //　N04,N05: 異常系(攻防速知)
        private void CalcN03Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcN03Status);
        }

        //　M003: 統率＿しげき(攻防速知)※
        private void CalcL03Status(DivisionData dd, UnitData ud, AbilityData ad)
        {
            // Applies only when the division's alive count is at or above the member threshold.
            // CalcM050 uses at-or-below the same threshold, so both apply when the count equals
            // it.
            if (dd.CheckAlive() >= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER) CalcStatusSkillAdd(ad, ud.work.CalcL03Status);
        }

        //　H010増減(攻防速知)
        private void CalcH10Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcH10Status);
        }

        //　M050-1: 武威の影響(生存中の場合の攻防速知)
        private void CalcM050(DivisionData dd, UnitData ud, AbilityData ad)
        {
            // This is the opposite test to CalcL03Status, against the same threshold.
            if (dd.CheckAlive() <= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER) CalcStatusSkillAdd(ad, ud.work.CalcM050);
        }

        //M050-2: 武威の影響(生存中ではない場合の全体攻撃成功度)
        private void CalcM051(DivisionData dd, UnitData ud, AbilityData ad)
        {
            // The multiplier starts at 1.0 and grows with each dead member: 1 + CalcM051[0] ×
            // deathCount / RATE100. For example, a value of 10 with 2 deaths gives 1 + 20 /
            // RATE100. When the whole division is dead, DEATHALL keeps it at 1.0.
            List<DOUBLE> lst = DataSetDef.SetInitialize<DOUBLE>(2, 1.0);
            if (!dd.DEATHALL)
            {
                int deathCount = dd.CheckDeath();
                lst[0] += ((DOUBLE)(float)ud.work.CalcM051[0]) * deathCount / (DOUBLE)DataSetDef.RATE100;
            }
            ad.Mul(lst[0]);
        }

        //M050-3: 武威の影響(生存中ではない場合の全体防御成功度)
        private void CalcM052(DivisionData dd, UnitData ud, AbilityData ad)
        {
            // Same scheme as CalcM051 but driven by the CalcM052 table.
            List<DOUBLE> lst = DataSetDef.SetInitialize<DOUBLE>(2, 1.0);
            if (!dd.DEATHALL)
            {
                int deathCount = dd.CheckDeath();
                lst[0] += ((DOUBLE)(float)ud.work.CalcM052[0]) * deathCount / (DOUBLE)DataSetDef.RATE100;
            }
            ad.Mul(lst[0]);
        }

        //　M051: 大元帥ごっこ
        private void CalcMTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcMTribe);
        }

        //　M030: 上昇系(攻防速)
        private void CalcCalcM030(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcM030);
        }

        //　M060-64: ステータス上昇系(攻防速知)
        private void CalcM03Status(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcM03Status);
        }

        //　C005: ステ中の神託
        private void CalcMDivine(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcMDivine);
        }

        //　信仰：H105
        private void CalcH105(UnitData ud, AbilityData ad)
        {
            // With H105 active, the added amount is RATE100 minus SUB_H105; otherwise it is the
            // full RATE100. The pair form exists only to fit CalcStatusSkillAdd, which uses the
            // first value.
            int H105 = (ud.work.CHECK_H105) ? DataSetDef.RATE100 - DataSetDef.SUB_H105 : DataSetDef.RATE100;
            CalcStatusSkillAdd(ad, new List<int>() { H105, H105 });
        }

        //　C009：撤退中常時発動スキル(増加)
        private void CalcTCSTribe(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcTCSTribe);
        }

        //　C010：撤退中常時発動スキル(上昇系全般)
        private void CalcTCSStatusUp(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillAdd(ad, ud.work.CalcTCSStatusUp);
        }

        //　C010：撤退中常時発動スキル(下降系全般)
        private void CalcTCSStatusDown(UnitData ud, AbilityData ad)
        {
            CalcStatusSkillSub(ad, ud.work.CalcTCSStatusDown);
        }

        //　昼夜間補正
        public void CalcDayNight(UnitData ud)
        {
            int U;
            int A;
            int B;
            // In daytime, U comes from M060 and the cancelling term A from M061. A is ignored when
            // M063 is above its minimum, and defence is halved (B = 2) for a NIGHT unit while M063
            // is at its minimum. At night the roles of M060/M061 and M063/M062 swap, and the
            // halving applies to units that are not NIGHT.
            if (gameD.weekTime.Day)
            {
                U = ud.work.CalcM060[0];
                A = (ud.work.CalcM063[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM061[0];
                B = (ud.NIGHT && ud.work.CalcM063[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
            }
            else
            {
                U = ud.work.CalcM061[0];
                A = (ud.work.CalcM062[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM060[0];
                B = (!ud.NIGHT && ud.work.CalcM062[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
            }
            // For example, by day with M060 20, M061 10 and M063 at its minimum, a unit that is
            // not NIGHT gets MulPer(110) and DivDef(1).
            ud.status.MulPer(100 + U - A);
            ud.status.DivDef(B);
        }


        public void CalcM048(UnitData ud)
        {
            // Holding any M048 skill, active or not, forces wis to 1.
            if (GetSkillId("M048").Count > 0)
            {
                ud.status.wis = 1;
            }
        }

        //---------------------------------------------------
        private void CalcStatusSkillAdd(AbilityData ad, List<int> workSkill)
        {
            // The list is read in pairs and each pair overwrites rlst, so only the first number of
            // the last pair is applied, added to all four stats. [10, 3, 20, 5] leaves rlst [20,
            // 5] and adds 20. The list must hold an even number of entries.
            List<int> rlst = DataSetDef.SetInitialize<int>(2, 0);
            for (int i = 0, j = 0; i < workSkill.Count; j = 0)
            {
                rlst[j++] = workSkill[i++];
                rlst[j] = workSkill[i++];
            }
            ad.Add(rlst[0]);
        }

        private void CalcStatusSkillAddWisQuarter(AbilityData ad, List<int> workSkill)
        {
            // The first value goes to pow, def and spd, and a quarter of it, truncated, goes to
            // wis; 10 gives wis +2.
            ad.Add(workSkill[0], workSkill[0], workSkill[0], workSkill[0] / 4);
        }

        private void CalcStatusSkillSub(AbilityData ad, List<int> workSkill)
        {
            // Same pair walk as CalcStatusSkillAdd, but the first number of the last pair is
            // subtracted from all four stats.
            List<int> rlst = DataSetDef.SetInitialize<int>(2, 0);
            for (int i = 0, j = 0; i < workSkill.Count; j = 0)
            {
                rlst[j++] = workSkill[i++];
                rlst[j] = workSkill[i++];
            }
            ad.Add(-rlst[0]);
        }

        //---------------------------------------------------
        //　実行時ステ計算
        // ステだけ計算
        public void StatusExecCalcBase(UnitData ud)
        {
            // Builds the permanent stats from scratch on a fresh AbilityData after resetting the
            // unit's work state with Init2. Passive skills of 計算 timing run next, then base,
            // valor, parent, experience/magnitude, items and titles are applied in that order.
            AbilityData ad = new AbilityData();

            ud.work.Init2();
            // この位置に差し込むことで戦術には影響しないはず
            PassiveSkillExecCalc();
            // ステータス関連
            CalcStatusBase(ud, ad);

            CalcStatusValor(ud, ad);

            CalcStatusMother(ud, ad);

            // Valor and the parent bonus are applied before this step, so they are scaled by
            // experience and magnitude; the item and title bonuses added below are not.
            CalcStatusMagnitude(ud, ad);

            // 道具
            CalcStatusItemSkill(ud, ad);

            // 称号持ちスキル
            CalcStatusTitleSkill(ud, ad);

            // 永続ステ確定
            ud.work.permanentStatus.Set(ad);

            // permanentStatus and status both take the finished values. Later passes change only
            // status.
            ud.status.Set(ad);

            // バフデバフに関わらない補正
            ud.status.Limit1All();
            // statusBase is a snapshot taken after the 1-minimum clamp, before any battle buffs.
            ud.statusBase.Set(ud.status);
        }

        /// <summary>
        /// The entry point used by BattleStatusExecCalc; it currently does only the base pass.
        /// </summary>
        public void StatusExecCalc(UnitData ud)
        {
            StatusExecCalcBase(ud);
        }


        //------------------------------
        // 戦術
        // パッシブスキル

        public void M050051052Calc(UnitData ud)
        {
            // Adds 100 on every call, so these tables read as percentages with 100 meaning ×1.0
            // when Status2ExecCalc divides them by 100. A second call on the same work state adds
            // another 100.
            ud.work.CalcM051[0] += 100;
            ud.work.CalcM052[0] += 100;
        }

        /// <summary>
        /// Returns at once under H108, skipping both the link additions and the final add to
        /// status. When the division's M049 is positive, the unit's M046 + M049 goes to the link
        /// table for all four stats (wis gets a quarter) and M049 is then folded into M046.
        /// Otherwise, if tactics skills are enabled, M046 alone is used. For example, M046 10 and
        /// M049 5 add 15, 15, 15 and 3, and M046 becomes 15.
        /// </summary>
        public void Status1ExecCalcL04Status2(UnitData ud)
        {
            // 攻：10.+(戦49)  防：10.+(戦49)  速：10.+(戦49)  知：10./4.@(戦49) と計算しましょう。

            if (ud.work.CHECK_H108) return;

            DivisionData divFrom = ud.DIVISION;
            if (ud.DIVISION.work.CalcM049[0] > 0)
            {
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算,
                    (ud.work.CalcM046[0] + ud.work.CalcM049[0]) / 4, 0);
                // Because M049 is folded into M046 here, another call on the same work state adds
                // a larger amount.
                ud.work.CalcM046[0] += ud.work.CalcM049[0];
            }
            else if (ud.work.enableTacticsSkill == 1)
            {
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0], 0);
                ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算,
                    ud.work.CalcM046[0] / 4, 0);
            }

            // Slots 0, 2, 4 and 6 of the link tables feed pow, def, spd and wis. Division-level
            // and unit-level link values are added together.
            ud.status.Add(divFrom.work.CalcL04Status[0] + ud.work.CalcL04Status[0],
                    divFrom.work.CalcL04Status[2] + ud.work.CalcL04Status[2],
                    divFrom.work.CalcL04Status[4] + ud.work.CalcL04Status[4],
                    divFrom.work.CalcL04Status[6] + ud.work.CalcL04Status[6]);
        }

        //　戦闘時ステ計算１
        public void Status1ExecCalc(DivisionData divFrom, DivisionData divTo, UnitData ud)   // divFrom 未使用
        {
            // The link step runs first; it can update the work tables the lines below read and it
            // adds to ud.status.
            Status1ExecCalcL04Status2(ud); //　戦術リンクの実行

            // Each stat is the unit value plus L1 and L03 buffs, minus the N1, N03 and H10
            // debuffs, all read from the stat's slot (0, 2, 4, 6).
            ud.status.pow = ud.POW + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[0] + ud.work.CalcL03Status[0] - ud.work.CalcH10Status[0];
            ud.status.def = ud.DEF + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[2] + ud.work.CalcL03Status[2] - ud.work.CalcH10Status[2];
            ud.status.spd = ud.SPD + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[4] + ud.work.CalcL03Status[4] - ud.work.CalcH10Status[4];
            // wis gets only a quarter of the net L1 - N1 amount, truncated: L1 10 and N1 3 give 7
            // / 4 = 1.
            ud.status.wis = ud.WIS + (int)((DOUBLE)(float)(ud.work.CalcL1[0] - ud.work.CalcN1[0]) / 4) - ud.work.CalcN03Status[6] + ud.work.CalcL03Status[6] - ud.work.CalcH10Status[6];
        }

        //-------------------------------------------------
        // 14. バフ影響中は外部関数化-------------------------------------------------
        private DOUBLE CalcMotherCoeff(UnitData ud)
        {
            // 1.1 when the heroine whose mother matches ud.parent has her unitId on a unit in ud's
            // own division; otherwise 1.0. No parent, or no match in the division, leaves 1.0.
            DOUBLE returnFloat = 1.0;
            string motherId = DataSetDef.NULL;
            if (ud.parent  > DataSetDef.NONINDEX)
            {
                for (int i = 0; i < userData.heroineData.Count; i++)
                {
                    if (ud.parent == userData.heroineData[i].mother)
                    {
                        motherId = userData.heroineData[i].unitId;
                        break;
                    }
                }
                for (int i = 0; i < ud.DIVISION.unit.Count; i++)
                {
                    if (ud.DIVISION.CheckUnit(i) && ud.DIVISION.unit[i].id == motherId)
                    {
                        returnFloat = 1.1;
                        break;
                    }
                }
            }
            return returnFloat;
        }

        //　戦闘時ステ計算２
        public void Status2ExecCalc(DivisionData divFrom, DivisionData divTo, UnitData ud, List<DivisionData> divAll)
        {
            // If any enabled battle division among the first BATTLECALC_BATTLEDIVISION_COUNT
            // reports J024, the terrain factor is overridden to 1.0 below. divAll must hold at
            // least that many entries.
            bool check = false;
            for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT; i++)
            {
                if (divAll[i].ENABLE && divAll[i].CheckJ024()) check = true;
            }

            // 基礎ステ確定
            Status1ExecCalc(divFrom, divTo, ud);

            // クリティカル成功
            M050051052Calc(ud);

            // M050 and M060W are flat additions to the unit values, while the other terms are
            // multipliers where 100 means ×1.0.
            DOUBLE M050 = ud.work.CalcM050[0];
            DOUBLE M051 = ((DOUBLE)(float)ud.work.CalcM051[0]) / 100.0;
            DOUBLE M052 = ((DOUBLE)(float)ud.work.CalcM052[0]) / 100.0;
            // M053 grows with the rounds still to play: a value of 10 at battleRound 5 and
            // battleCount 3 gives 10 × 3 / 100 + 1 = 1.3.
            DOUBLE M053 = (((DOUBLE)(float)ud.work.CalcM053[0]) * (gameD.battleRound - gameD.battleCount + 1)) / 100.0 + 1.0;
            DOUBLE M060W = ud.work.CalcM050[0];
            DOUBLE M04 = ((DOUBLE)(float)ud.GetGeographEffect(divFrom.CheckJ023())) / 100.0;
            DOUBLE Week = ((DOUBLE)(float)ud.GetWeekCorrection()) / 100.0;
            DOUBLE Curse = ((DOUBLE)(float)ud.GetCurseCorrection()) / 100.0;

            // 戦術リンク
            divFrom.work.TacticsStatusCalc();
            // TacticsStatusCalc must run before GetTacricsCorrection so the correction list
            // reflects this division's current link state. tct[0..3] are the pow, def, spd and wis
            // factors.
            List<DOUBLE> tct = divFrom.GetTacricsCorrection();

            M04 = (check) ? 1.0 : M04;
            //------------------ ○○分隊武勇の準備------------------
            int M046 = (ud.work.CHECK_H108) ? 0 : ud.work.CalcM046[0];
            // M046 is zeroed under H108, in line with the early return in the link step.
            int M1M042M048 = ud.work.CalcM1[0] + M046 + ud.work.CalcM048[0];

            //------------------バフ後に倍率(攻防速知)を積算
            DOUBLE A = (M1M042M048 + ud.work.CalcM03Status[0] + 100) / 100.0;
            DOUBLE B = (M1M042M048 + ud.work.CalcM03Status[2] + 100) / 100.0;
            DOUBLE C = (M1M042M048 + ud.work.CalcM03Status[4] + 100) / 100.0;
            // wis multiplies its M03 slot by 4, which offsets the quarter-sized wis entries those
            // tables carry.
            DOUBLE D = (M1M042M048 + ud.work.CalcM03Status[6] * 4 + 100) / 100.0;

            // 10.母看板の加算
            DOUBLE M10 = CalcMotherCoeff(ud);


            // All buff factors are multiplied together, so any factor at 0 zeroes the stat before
            // the flat leader-policy bonus is added.
            DOUBLE POW = M051 * M052 * M053 * A * M04 * M10 * Week * Curse;
            DOUBLE DEF = M051 * M052 * M053 * B * M04 * M10 * Week * Curse;
            DOUBLE SPD = M051 * M052 * M053 * C * M04 * M10 * Week * Curse;
            DOUBLE WIS = M051 * M052 * M053 * D * M04 * M10 * Week * Curse;


            DataSet.AbilityData divFromLeaderPolicyBonus = divFrom.GetLeaderPolicyBonus();

            DOUBLE AM = (DOUBLE)divFrom.GetLeaderAlignmentBonusRate(ud)/100.0;

            int W = (int)((ud.WIS + (DOUBLE)M060W) * AM * tct[3] * WIS) + divFromLeaderPolicyBonus.wis;

            // Only a quarter of the change to wis is kept: a WIS of 40 computed up to 60 becomes
            // 40 + 20 / 4 = 45.
            W = ud.WIS + (W - ud.WIS) / 4;

            // Each stat is (unit value + M050) × alignment rate × tactics factor × buff product,
            // plus the leader-policy bonus, truncated to int.
            ud.status.Set((int)((ud.POW + M050) * AM * tct[0] * POW  + (DOUBLE)divFromLeaderPolicyBonus.pow),
                          (int)((ud.DEF + M050) * AM * tct[1] * DEF  + (DOUBLE)divFromLeaderPolicyBonus.def),
                          (int)((ud.SPD + M050) * AM * tct[2] * SPD  + (DOUBLE)divFromLeaderPolicyBonus.spd),
                          W);
            ud.status.Limit1All();
        }

        //　戦闘時ステ計算３(バフ/デバフ非関連)
        public void Status3ExecCalc(UnitData ud)
        {
            // 昼夜補正
            CalcDayNight(ud);
            // A loyalty of exactly 0 halves every stat.
            if (ud.loyalty == 0) ud.status.HalfAll();

            // Only factors above 1.0 are applied.
            if (ud.work.encMag > 1.0) ud.status.EncMag(ud.work.encMag);

            // 遺跡持ち限定
            CalcM048(ud);

            // 1-99を保証
            ud.status.Limit1All();

            // 行動順 0-99
            ud.SetInitiative();
        }

        //　戦闘準備で最終確定された値
        public void BattleStatusExecCalc(DivisionData divFrom, DivisionData divTo, UnitData ud, List<DivisionData> divAll)
        {
            // The three passes must run in this order: the base pass resets work state and status,
            // the second applies buffs to the base, and the third clamps and sets initiative.
            StatusExecCalc(ud);
            Status2ExecCalc(divFrom, divTo, ud, divAll);
            Status3ExecCalc(ud);
        }

        /// <summary>
        /// 全軍 一時スキル発動
        /// タイミングがオールのスキルを実行する
        /// </summary>
        /// <param name="divFrom">実行</param>
        /// <param name="divTo">対象</param>
        /// <param name="unitFrom">条件元</param>
        public void AllTimingSkillExecCalc(DivisionData divFrom, List<DivisionData> divTo, UnitData unitFrom)
        {
            // Only skills whose timing is オール run, unsorted and in list order.
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].timing == SkillBase.SkillTiming.オール)
                {
                    // unitFrom serves as both the condition source and the only target unit.
                    skill[i].setBase(divFrom, divTo, unitFrom, new List<DataSet.UnitData>() { unitFrom });
                    skill[i].execCalac();
                }
            }
        }

        //--------------------------------------------
        //　コンディション
        public List<int> GetAilment()
        {
            // Returns a 0/1 flag per entry of STR_TAGAILMENT, set when any skill carries that id;
            // active state is not checked.
            List<int> rlt = DataSetDef.SetInitialize<int>(DataSetDef.STR_TAGAILMENT.Count, 0);
            for (int i = 0; i < skill.Count; i++)
            {
                int tmp = DataSetDef.STR_TAGAILMENT.FindIndex(delegate(string a) { return (a == skill[i].id); });
                if (tmp > -1) rlt[tmp] = 1;
            }
            return rlt;
        }

        //警戒：睡眠などの判定用
        public List<string> GetAilmentID()
        {
            // Returns ailment ids in skill order; two skills with the same ailment id give two
            // entries.
            List<string> rlt = new List<string>();
            for (int i = 0; i < skill.Count; i++)
            {
                int tmp = DataSetDef.STR_TAGAILMENT.FindIndex(delegate(string a) { return (a == skill[i].id); });
                if (tmp > -1)
                {
                    Debug.Log(skill[i].name + ".異常チェック：" + skill[i].id);
                    rlt.Add(skill[i].id);
                }
            }
            return rlt;
        }

        //---------------------------------------------------
        public void ChangeSkillType(SkillBase.SkillTiming checkTiming)
        {
        }

        //---------------------------------------------------
        // スキル種別：戦闘スキル実行計算
        //---------------------------------------------------
        // 引数：
        // 実行スキルのリスト
        // 実行者部隊
        // 実行者分隊
        // 対象部隊
        // 対象分隊(複数可)
        //---------------------------------------------------
        // 戻り値：
        // 実行スキルのリスト
        //---------------------------------------------------
        public List<string> BattleSkillExecCalc(SkillsControl sc, DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit, List<UnitData> toUnit)
        {
            // Works on sc, not on this control. A null or empty sc gives an empty list.
            List<string> rp = new List<string>();

            if (sc != null && sc.skill.Count > 0)
            {
                // Sorts sc in place by hierarchy. When sc was built by FindAll, only that
                // temporary list is reordered and this.skill keeps its order.
                sc.Sort();

                // フレームワークスキルを回す
                for (int i = 0; i < sc.skill.Count; i++)
                {
                    // Each skill is bound to the same source and targets before it runs, and null
                    // lists from execCalac are skipped.
                    sc.skill[i].setBase(fromDiv, toDiv, fromUnit, toUnit);

                    // 実行
                    List<string> tmp = sc.skill[i].execCalac();
                    if (tmp != null && tmp.Count > 0) rp.AddRange(tmp);
                }
            }
            return rp;
        }

        //---------------------
        // アシストスキルの影響で実行する部隊と対象部隊が違う時等
        public List<string> BattleSkillExecCalcAssist(SkillsControl sc, DivisionData fromDiv, UnitData fromUnit, int fromDivLocate)
        {
            // sc must not be null. Each skill targets its own division, with fromDiv as the target
            // division and all of its units as target units.
            List<string> rp = new List<string>();
            if (sc.skill.Count > 0)
            {
                sc.Sort();

                // フレームワークスキルを回す
                for (int i = 0; i < sc.skill.Count; i++)
                {
                    Debug.Log("アシストスキル実行処理    " + fromDiv.unique + "    " + fromUnit.unique + "    " + sc.skill[i].id);
                    sc.skill[i].setBase(fromDiv, new List<DivisionData>() { fromDiv }, fromUnit, fromDiv.unit);
                    // GetBattleCalcObj is called before btlCalc is read on the next line.
                    sc.skill[i].GetBattleCalcObj(null);
                    // The skill records where fromDiv sits in the battle, plus the unit slot
                    // passed in, for use during execution.
                    sc.skill[i].assistDiv = sc.skill[i].btlCalc.GetDivisionLocation(fromDiv);
                    sc.skill[i].assistUnit = fromDivLocate;

                    // 実行
                    List<string> tmp = sc.skill[i].execCalac();
                    if (tmp != null && tmp.Count > 0) rp.AddRange(tmp);
                }
            }
            return rp;
        }

        public List<string> BattleCalcTimingSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit)
        {
            SkillsControl sc = new SkillsControl();
            // Selects 計算 timing skills that are not Assist mode; no target units are passed.
            sc.skill = skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.計算); });
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }
        //---------------------------------------------------
        // アサイン値取得
        public List<int> GetPowerTotal(params string[] arg)
        {
            // Returns one total per argument, in argument order, summing power over every skill
            // with that id whether active or not. With ids A and B, where A has powers 3 and 4 and
            // B is absent, the result is [7, 0].
            List<int> rp = DataSetDef.SetInitialize<int>(arg.Length, 0);
            for (int i = 0; i < arg.Length; i++)
            {
                List<SkillBase> rs = skill.FindAll(delegate(SkillBase a) { return (a.id == arg[i]); });
                for (int j = 0; j < rs.Count; j++) rp[i] += rs[j].power;
            }
            return rp;
        }

        // ----------------------------------------------------
        // バトルスキル初期スキル発動
        public List<string> BattleInitSkillExecCalc(UnitData fromUnit)
        {
            return BattleInitSkillExecCalc(fromUnit, null);
        }

        public List<string> BattleInitSkillExecCalc(UnitData fromUnit, string target)
        {
            SkillsControl sc = new SkillsControl();
            // A null target selects every non-Assist 初期 skill; otherwise the skill's target must
            // also equal the given string.
            sc.skill = (target != null) ?
            skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期 && a.target == target); })
            : skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期); });
            return sc.BattleSkillExecCalc(sc, fromUnit.DIVISION, null, fromUnit, null);
        }

        // ----------------------------------------------------
        // バトルスキル初期スキル２発動
        public List<string> BattleInitSkillExecCalc2(UnitData fromUnit)
        {
            return BattleInitSkillExecCalc2(fromUnit, null);
        }

        public List<string> BattleInitSkillExecCalc2(UnitData fromUnit, string target)
        {
            SkillsControl sc = new SkillsControl();
            // Same as BattleInitSkillExecCalc but for 初期２ timing.
            sc.skill = (target != null) ?
            skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期２ && a.target == target); })
            : skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期２); });
            return sc.BattleSkillExecCalc(sc, fromUnit.DIVISION, null, fromUnit, null);
        }

        // ----------------------------------------------------
        // ==================================================
        /// <summary>
        /// 計算タイミングのパッシブスキルを全て実行する
        /// </summary>
        public void PassiveSkillExecCalc()
        {
            SkillsControl sc = new SkillsControl();
            // Selects non-Assist 計算 timing skills in hierarchy Passive0 to Passive9 and runs them
            // with no source or target bound.
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.計算 &&
                       (a.hierarchy == SkillBase.SkillHierarchy.Passive0 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive1 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive2 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive3 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive4 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive5 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive6 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive7 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive8 ||
                        a.hierarchy == SkillBase.SkillHierarchy.Passive9));
            });

            sc.BattleSkillExecCalc(sc, null, null, null, null);
        }

        /// <summary>
        /// バトルスキル開幕スキル発動
        /// </summary>
        public void BattleStartSkillExecCalc0(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            // The numbered start variants each run one hierarchy level, Passive0, 1 or 2, of 開幕
            // and 開幕継続 timings.
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive0);
            });
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc1(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive1);
            });
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc2(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive2);
            });
            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public void BattleStartSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                // Runs every 開幕/開幕継続 skill regardless of hierarchy, leaving out Assist, Title and
                // Item modes.
                return (a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.mode != SkillBase.SkillMode.Title && a.mode != SkillBase.SkillMode.Item);
            });

            sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// バトルスキル　ラウンド毎スキル取得
        /// </summary>
        public List<SkillBase> GetBattleUnitSkill()
        {
            ChangeSkillType(SkillBase.SkillTiming.ラウンド);
            // Returns non-Assist ラウンド and ラウンド継続 skills; the list is a fresh one holding the same
            // skill objects.
            return skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.ラウンド || a.timing == SkillBase.SkillTiming.ラウンド継続)); });
        }

        public List<string> BattleUnitSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit, List<UnitData> toUnit)
        {
            SkillsControl tmpSkill = new SkillsControl();
            tmpSkill.skill = GetBattleUnitSkill() ?? new List<SkillBase>();


            return tmpSkill.BattleSkillExecCalc(tmpSkill, fromDiv, toDiv, fromUnit, toUnit);
        }

        /// <summary>
        /// 継続バトルスキル　ラウンド開始時点スキル発動
        /// </summary>
        public List<string> BattleRoundContinueSkillExecCalc0(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            // Level 0 accepts 継続 and 開幕継続 only; levels 1 to 3 below also accept ラウンド継続.
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                ((a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.開幕継続) &&
                 (a.hierarchy == SkillBase.SkillHierarchy.Passive0)));
            });
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc1(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) &&
                (a.hierarchy == SkillBase.SkillHierarchy.Passive1));
            });
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc2(DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) &&
                (a.hierarchy == SkillBase.SkillHierarchy.Passive2));
            });
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleRoundContinueSkillExecCalc3(DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit)
        {
            SkillsControl sc = new SkillsControl();
            sc.skill = skill.FindAll(delegate(SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) &&
                (a.hierarchy == SkillBase.SkillHierarchy.Passive3));
            });
            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }

        /// <summary>
        /// 戦闘スキル　ラウンド開始時点スキル発動
        /// </summary>
        public List<string> BattleRoundStartSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                Debug.Log(" +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing);
            }

            // Runs 戦術全タイミング skills at round start as well as round end and after a charge,
            // alongside each phase's own timing.
            sc.skill = skill.FindAll(delegate (SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                (a.timing == SkillBase.SkillTiming.ラウンド開始時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング));
            });

            for (int i = 0; i < sc.skill.Count; i++)
            {
                Debug.Log(" +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 戦闘スキル　ラウンド終了時点スキル発動
        /// A025特殊挙動バフ関
        /// </summary>
        public List<string> BattleRoundEndSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                Debug.Log(" +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing);
            }

            // Same as the round-start selection but with ラウンド終了時のみ as the phase timing.
            sc.skill = skill.FindAll(delegate (SkillBase a)
            {
                return (a.mode != SkillBase.SkillMode.Assist &&
                    (a.timing == SkillBase.SkillTiming.ラウンド終了時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング));
            });

            for (int i = 0; i < sc.skill.Count; i++)
            {
                Debug.Log(" +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 戦闘スキル　チャージ発動で動くスキルチェック
        /// A063特殊挙動バフ関
        /// </summary>
        public List<string> BattleRoundChargedSkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv)
        {
            SkillsControl sc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                Debug.Log(" +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】");
            }

            // Unlike the other phase selectors, Assist mode skills are not excluded here.
            sc.skill = skill.FindAll(delegate (SkillBase a)
            {
                return (a.timing == SkillBase.SkillTiming.チャージ後即発動 || a.timing == SkillBase.SkillTiming.戦術全タイミング);
            });

            for (int i = 0; i < sc.skill.Count; i++)
            {
                Debug.Log(" +選出ｽｷﾙID：" + sc.skill[i].id + " 【" + sc.skill[i].name + "】");
            }

            return sc.BattleSkillExecCalc(sc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 戦闘スキル　報酬発動
        /// </summary>
        public List<string> BattlePaySkillExecCalc(DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit)
        {
            SkillsControl bsc = new SkillsControl();
            // Runs non-Assist 報酬 timing skills with fromUnit as the source.
            bsc.skill = skill.FindAll(delegate(SkillBase a) { return (a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.報酬); });
            return bsc.BattleSkillExecCalc(bsc, fromDiv, toDiv, fromUnit, null);
        }

        //====================================================
        //  J021(妨害) 追加処理
        public List<string> BattleJ021ExecCalc(DivisionData fromDiv, DivisionData toDiv, UnitData fromUnit, List<UnitData> toUnit)
        {
            // リストから見つけてスキル呼び出しする
            SkillsControl bsc = new SkillsControl();
            // Only active J021 skills run, and the single toDiv is wrapped as the target list.
            bsc.skill = GetSkillId("J021");

            //　実行中であるもののみ取り扱う
            bsc.skill.RemoveAll(delegate (SkillBase a) { return !a.execActive; });
            return bsc.BattleSkillExecCalc(bsc, fromDiv, new List<DivisionData>() { toDiv }, fromUnit, toUnit);
        }

        // J022　リバイブ
        /// <summary>
        /// 消失時点で実行
        /// </summary>
        /// <returns>The exec calc.</returns>
        public List<string> BattleJ022ExecCalc(DivisionData fromDiv, UnitData fromUnit)
        {
            Debug.Log(fromUnit.unique + ".の異常確認(封印/魅了)：" + fromUnit.skills.skills.GetSkillId("H107").Count + "/" + fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0]);

            // 封印／魅了中はリバイブしない
            if (fromUnit.skills.skills.GetSkillId("H107").Count > 0 || fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                Debug.Log(fromUnit.unique + ".封印/魅了効果によりリバイブ無効：" + fromUnit.skills.skills.GetSkillId("H107").Count + "/" + fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0]);
                // Returns null, not an empty list, when blocked: when fromUnit has any H107 skill,
                // or its active H106 power totals more than 1. These checks read fromUnit's
                // skills, not this control.
                return null;
            }

            SkillsControl bsc = new SkillsControl();
            // J022の数だけ集計
            bsc.skill = GetSkillId("J022");

            Debug.Log(fromUnit.unique + ".リバイブスキルカウント[" + fromUnit.DEATH + "]：" + bsc.skill.Count);

            // Every J022 skill runs, active or not, with all units of fromDiv as targets.
            List<UnitData> lst3 = fromDiv.GetUnitData();

            return bsc.BattleSkillExecCalc(bsc, fromDiv, new List<DivisionData>() { fromDiv }, fromUnit, lst3);
        }

        // Function for support skill
        public List<string> BattleH104ExecCalc(DivisionData fromDiv, UnitData fromUnit)
        {
            // Clears the division's H104 work values before the H104 skills run, so their effects
            // do not stack across calls.
            fromDiv.work.ClearH104();
            SkillsControl bsc = new SkillsControl();
            bsc.skill = GetSkillId("H104");
            Debug.Log("麻痺効果数：" + bsc.skill.Count);

            List<UnitData> lst = fromDiv.GetUnitData();
            return bsc.BattleSkillExecCalc(bsc, fromDiv, new List<DivisionData>() { fromDiv }, fromUnit, lst);
        }

        // ------------------------------------------------------
        // 間隙撃殺:対象全体
        // ------------------------------------------------------
        public List<string> BattleO001004SkillExecCalc(DivisionData fromDiv, DivisionData toDiv)
        {
            // O001 runs first against toDiv. Then O002 to O004 run against fromDiv itself, and the
            // two message lists are joined in that order.
            SkillsControl bsc = new SkillsControl();
            bsc.skill = skill.FindAll(delegate(SkillBase a) { return (a.id == "O001"); });
            //　O-act：行動前スキル
            List<string> tmp = bsc.BattleSkillExecCalc(bsc, fromDiv, new List<DivisionData>() { toDiv }, null, null);

            // O-del：行動後スキル
            bsc.skill = skill.FindAll(delegate(SkillBase a) { return (a.id == "O002" || a.id == "O003" || a.id == "O004"); });
            tmp.AddRange(bsc.BattleSkillExecCalc(bsc, fromDiv, new List<DivisionData>() { fromDiv }, null, null));

            return tmp;
        }
        //==============================================================
        // スキル実行
        // G,Assist追加関数
        public List<string> AssistSkillExecCalc(SkillBase.SkillHierarchy sh, SkillBase.SkillMode sm, SkillBase.SkillTiming tm, DivisionData fromDiv, UnitData fromUnit, int fromDivLocate, out List<SkillBase> sblst)
        {
            // Runs each skill matching all three of hierarchy, mode and timing in its own
            // one-skill control, in list order. sblst receives the skills run and is empty when
            // none match.
            SkillsControl bsc = new SkillsControl();
            sblst = new List<SkillBase>();

            List<string> tmp = new List<string>();
            Debug.Log("アシストスキル実行： skill.Count=" + skill.Count);
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].hierarchy == sh && skill[i].mode == sm && skill[i].timing == tm)
                {
                    bsc = new SkillsControl();
                    bsc.skill.Add(skill[i]);
                    sblst.Add(skill[i]);
                    tmp.AddRange(bsc.BattleSkillExecCalcAssist(bsc, fromDiv, fromUnit, fromDivLocate));
                }
            }
            return tmp;
        }

        //==============================================================
        // スキル実行
        public List<string> InternalSkillExecCalc(DivisionData fromDiv, UnitData fromUnit)
        {
            SkillsControl bsc = new SkillsControl();
            // Runs Internal mode skills with no target division or units.
            bsc.skill = skill.FindAll(delegate(SkillBase a) { return (a.mode == SkillBase.SkillMode.Internal); });
            return bsc.BattleSkillExecCalc(bsc, fromDiv, null, fromUnit, null);
        }

        //==============================================================
        // スキル実行　対象指定
        public List<string> BattleSkillExecCalc(string sid, DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit, List<UnitData> toUnit)
        {
            // Collects skills with id sid, logs each one's id with its from unit's unique value,
            // then drops inactive ones before running.
            SkillsControl bsc = new SkillsControl();
            bsc.skill = GetSkillId(sid);
            if (bsc != null && bsc.skill.Count > 0) Debug.Log("取得スキル群：" + string.Join("/", bsc.skill.ConvertAll<string>(delegate (SkillBase a) { return a.id + ":" + ((a.from == null) ? "Null" : a.from.unique); }).ToArray()));
            // The dropped inactive skills get their Del() called, and those objects are the same
            // ones still held in this control.
            bsc.DelNoExecActive();

            return bsc.BattleSkillExecCalc(bsc, fromDiv, toDiv, fromUnit, toUnit);
        }

        // スキル実行　対象指定　最大値のみ発動
        public List<string> BattleSkillExecCalcMax(string sid, DivisionData fromDiv, List<DivisionData> toDiv, UnitData fromUnit, List<UnitData> toUnit)
        {
            SkillsControl bsc = new SkillsControl();
            bsc.skill = GetSkillId(sid);
            bsc.DelNoExecActive(); // 実行中でないものを削除
            // After inactive ones are dropped, only the highest-power skill of this id is kept,
            // with ties going to the earlier one, so at most one runs.
            bsc.DelMin(); // 最大値のみ残す

            // 実行
            return bsc.BattleSkillExecCalc(bsc, fromDiv, toDiv, fromUnit, toUnit);
        }

        //---------------------------------------------------
        // ID指定されたスキルを対象から取得
        public List<SkillBase> GetSkillId(params string[] ids)
        {
            // Results are grouped in argument order and then list order. An id given twice returns
            // its skills twice.
            List<SkillBase> lst = new List<SkillBase>();
            for (int i = 0; i < ids.Length; i++)
            {
                lst.AddRange(skill.FindAll(delegate(SkillBase a) { return (a.id == ids[i]); }));
            }
            return lst;
        }

        //---------------------------------------------------
        // ID指定されたスキルを取得 実行中であるもののみ
        public List<SkillBase> GetSkillIdActive(params string[] ids)
        {
            // Like GetSkillId but keeps only skills whose execActive is true.
            List<SkillBase> lst = new List<SkillBase>();
            for (int i = 0; i < ids.Length; i++)
            {
                lst.AddRange(skill.FindAll(delegate(SkillBase a) { return (a.id == ids[i] && a.execActive); }));
            }
            return lst;
        }

        //---------------------------------------------------
        // スキル名指定されたスキルを対象から取得
        public List<SkillBase> GetSkillName(params string[] names)
        {
            List<SkillBase> lst = new List<SkillBase>();
            for (int i = 0; i < names.Length; i++)
            {
                // Input names are trimmed before the exact comparison; skill names are compared as
                // stored.
                string st2 = names[i].Trim();
                lst.AddRange(skill.FindAll(delegate (SkillBase a) { return (a.name == st2); }));
            }
            return lst;
        }

        //---------------------------------------------------
        // スキル名称指定されたスキルを取得 実行中であるもののみ
        public List<SkillBase> GetSkillNameActive(params string[] names)
        {
            List<SkillBase> lst = new List<SkillBase>();
            for (int i = 0; i < names.Length; i++)
            {
                string st2 = names[i].Trim();
                lst.AddRange(skill.FindAll(delegate (SkillBase a) { return (a.name == st2 && a.execActive); }));
            }
            return lst;
        }

        //---------------------------------------------------
        // スキル名称指定されたスキルを対象から取得(1つだけ)
        public SkillBase GetSkillNameSingle(string names)
        {
            // Returns the first skill whose name equals the trimmed input, or null when none does.
            string st2 = names.Trim();
            return skill.Find(delegate (SkillBase a) { return (a.name == st2); });
        }

        //-------------------------------------
        // ID　指定されたスキルの実行中カウント
        public int GetSkillIdActiveCount(string id)
        {
            // Counts only the active skills among those with this id.
            List<SkillBase> tmp = GetSkillId(id);
            int rv = 0;
            for (int i = 0; i < tmp.Count; i++) if (tmp[i].execActive) rv++;
            return rv;
        }

        //-------------------------------------
        // スキル名指定されたスキルの実行中カウント
        public int GetSkillNameActiveCount(string nm)
        {
            List<SkillBase> tmp = GetSkillName(nm);
            int rv = 0;
            for (int i = 0; i < tmp.Count; i++) if (tmp[i].execActive) rv++;
            return rv;
        }

        //-------------------------------------
        // ID　指定されたスキルの合計値
        public List<int> GetSkillIdPowerValue(string ids)
        {
            // Returns [total power, total value] over active skills of this id; with none active
            // the result is [0, 0]. Powers 2 and 3 with values 1 and 1 give [5, 2].
            List<int> rl = DataSetDef.SetInitialize<int>(2, 0);
            List<SkillBase> tmp = GetSkillIdActive(ids);
            for (int i = 0; i < tmp.Count; i++)
            {
                rl[0] += tmp[i].power;
                rl[1] += tmp[i].value;
            }
            return rl;
        }

        //-------------------------------------
        // スキル名指定されたスキルの合計値
        public List<int> GetSkillNamePowerValue(string nm)
        {
            List<int> rl = DataSetDef.SetInitialize<int>(2, 0);
            List<SkillBase> tmp = GetSkillNameActive(nm);
            for (int i = 0; i < tmp.Count; i++)
            {
                rl[0] += tmp[i].power;
                rl[1] += tmp[i].value;
            }
            return rl;
        }

        // 生成スキルの継続有無
        public List<SkillBase> GetSkillCreate(SkillBase.SkillTiming skillTiming)
        {
            // オール acts as a wildcard for any timing; any other timing must match exactly. Only
            // Create type skills are returned.
            return (skillTiming == SkillBase.SkillTiming.オール) ?
            skill.FindAll(delegate(SkillBase a) { return (a.type == SkillBase.SkillType.Create); })
            : skill.FindAll(delegate(SkillBase a) { return (a.type == SkillBase.SkillType.Create && a.timing == skillTiming); });
        }

        //-------------------------------------
        // パッシブスキルのリストを取得
        public List<SkillBase> GetPassiveSkill()
        {
            // Passive means type Passive0 to Passive9; the test is on type, not hierarchy.
            return skill.FindAll(delegate(SkillBase a) { return (a.type == SkillBase.SkillType.Passive0 || a.type == SkillBase.SkillType.Passive1 || a.type == SkillBase.SkillType.Passive2 || a.type == SkillBase.SkillType.Passive3 || a.type == SkillBase.SkillType.Passive4 || a.type == SkillBase.SkillType.Passive5 || a.type == SkillBase.SkillType.Passive6 || a.type == SkillBase.SkillType.Passive7 || a.type == SkillBase.SkillType.Passive8 || a.type == SkillBase.SkillType.Passive9); });
        }

        //-------------------------------------
        // アクティブスキルのリストを取得
        public List<SkillBase> GetActiveSkill()
        {
            // Active means type Active0 to Active4.
            return skill.FindAll(delegate (SkillBase a) { return (a.type == SkillBase.SkillType.Active0 || a.type == SkillBase.SkillType.Active1 || a.type == SkillBase.SkillType.Active2 || a.type == SkillBase.SkillType.Active3 || a.type == SkillBase.SkillType.Active4); });
        }

        //-------------------------------------
        // 対象：相手

        public List<bool> TargetCheckSkillDef()
        {
            // Builds flags over STR_CHECKTARGET_DEF2, set by active skills whose id is listed
            // there. FindAll is used only to visit each skill; its returned list is ignored.
            List<bool> retlst = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKTARGET_DEF2.Count, false);
            int idx;
            skill.FindAll(delegate (SkillBase a)
            {
                if ((idx = DataSetDef.STR_CHECKTARGET_DEF2.FindIndex(delegate(string b) { return (b == a.id); })) > -1 && a.execActive){ retlst[idx] = true; return true; }
                return false;
            });

            // 5番目が有効な場合は2番目も有効にする
            if(!retlst[2] && retlst[5])
            {
                // Slot 5 being set also turns on slot 2.
                retlst[2] = true;
            }

            // The extra slots beyond STR_CHECKTARGET_DEF are cut off after slot 5 has fed slot 2,
            // so callers get a list the size of STR_CHECKTARGET_DEF. DEF2 must be at least that
            // long.
            retlst.RemoveRange(DataSetDef.STR_CHECKTARGET_DEF.Count, DataSetDef.STR_CHECKTARGET_DEF2.Count - DataSetDef.STR_CHECKTARGET_DEF.Count);

            return retlst;
        }

        // H106 が複数ある場合はカウントを0にする
        public void CheckH106()
        {
            // With two or more H106 skills every one has its count set to 0, active or not; a
            // single H106 is left alone.
            List<SkillBase> lst = this.skill.FindAll(a => a.id == "H106");

            if (lst.Count >= 2)
            {
                for (int j = 0; j < lst.Count; j++)
                {
                    lst[j].count = 0;
                }
            }
        }

        public bool CheckI005()
        {
            // True only when at least one I005 skill is active.
            bool check = false;
            List<SkillBase> lst = skill.FindAll(delegate (SkillBase a) { return (a.id == "I005"); });
            if (lst != null && lst.Count > 0)
            {
                lst.RemoveAll(delegate (SkillBase a) { return (!a.execActive); });
                check = (lst.Count > 0) ? true : check;
            }
            return check;
        }

        //---------------------------
        //fix_確認関数
        public bool CheckSkillId(params string[] idlst)
        {
            // Stops at the first id with an active skill and returns true. With no ids, or when
            // the last id checked has no active skill, it returns false.
            List<SkillBase> lst = null;
            for (int i = 0; i < idlst.Length; i++)
            {
                lst = skill.FindAll(delegate (SkillBase a) { return (a.id == idlst[i]); });
                if (lst != null && lst.Count > 0)
                {
                    lst.RemoveAll(delegate (SkillBase a) { return (!a.execActive); });
                    if (lst.Count > 0) break;
                }
            }
            return (lst != null && lst.Count > 0) ? true : false;
        }

        //---------------------------
        //fix_確認関数
        public List<int> GetSkillG001005()
        {
            // Counts active skills per entry of STR_G001_005, matched by skill name, not id; a
            // name held twice counts 2.
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_G001_005.Count, 0);
            int idx;
            skill.FindAll(delegate (SkillBase a)
            {
                if ((idx = DataSetDef.STR_G001_005.FindIndex(delegate (string b) { return (b == a.name); })) > -1 && a.execActive)
                {
                    return (++retlst[idx] > 0) ? true : false;
                }
                return false;
            });
            return retlst;
        }

        //---------------------------
        //fix_確認関数
        public List<int> GetSkillJ001007()
        {
            // Same counting scheme as GetSkillG001005, over STR_J001_007.
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_J001_007.Count, 0);
            int idx;
            skill.FindAll(delegate (SkillBase a)
            {
                if ((idx = DataSetDef.STR_J001_007.FindIndex(delegate (string b) { return (b == a.name); })) > -1 && a.execActive)
                {
                    return (++retlst[idx] > 0) ? true : false;
                }
                return false;
            });
            return retlst;
        }

        // ===========================================================
        // 攻撃される側のパラメータを取得
        /// <summary>
        /// 何たらの攻撃などを受けた際に情報が必要
        /// </summary>
        /// <returns>The attack skill.</returns>
        public List<int> GetAttackSkill()
        {
            int idx;
            // The result is sized by STR_CHECKATTACKSKILL but positions come from
            // STR_CHECKATTACKSKILLID. Every matched position must be below the first list's
            // length, and each active skill with a listed id adds 1.
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKATTACKSKILL.Count, 0);
            skill.FindAll(delegate (SkillBase a) {
                if ((idx = DataSetDef.STR_CHECKATTACKSKILLID.FindIndex(delegate (string b) { return (b == a.id); })) > -1 && a.execActive)
                {
                    return (++retlst[idx] > 0) ? true : false;
                }
                return false;
            });
            return retlst;
        }

        // ===========================================================
        // 攻撃する側が所持している効果を取得
        /// <summary>
        /// 防御などのスキルを発動した際に次の行動が有利/不利になるなど
        /// </summary>
        /// <returns>The deffence skill.</returns>
        public List<int> GetDeffenceSkill()
        {
            int idx;
            // Same scheme as GetAttackSkill, with STR_CHECKDEFENCESKILL setting the size and
            // STR_CHECKDEFENCESKILLID setting the positions.
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);
            skill.FindAll(delegate (SkillBase a) {
                if ((idx = DataSetDef.STR_CHECKDEFENCESKILLID.FindIndex(delegate (string b) { return (b == a.id); })) > -1 && a.execActive)
                {
                    return (++retlst[idx] > 0) ? true : false;
                }
                return false;
            });
            return retlst;
        }

        /// <summary>
        /// 初期発動状態にする必要が出来たので分離
        /// 定名詠唱用
        /// </summary>
        public void SetExecActiveAll()
        {
            // Calls SetExecActive on every skill in list order.
            for (int i = 0; i < skill.Count; i++) 
            {
                skill[i].SetExecActive();
            }
        }

        /// <summary>
        /// パッシブスキルのカウント
        /// </summary>
        /// <param name="checkStringList">Check string list.</param>
        /// <param name="countList">Count list.</param>
        public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
        {
        }

        //---------------------------
        // 異常付与スキルのみ取得
        public List<SkillBase> GetAbnormalSkill()
        {
            // Filters by mode alone.
            return skill.FindAll(delegate(SkillBase a) { return a.mode == SkillBase.SkillMode.Abnormal; });
        }

        //---------------------------
        // 強化付与スキルのみ取得
        public List<SkillBase> GetEnhanceSkill()
        {
            return skill.FindAll(delegate(SkillBase a) { return a.mode == SkillBase.SkillMode.Enhance; });
        }

        //---------------------------
        // 異常消去関連のスキルを削除
        // 削除した場合はTrue
        public bool DelAilment2()
        {
            // Calls Del for every id in STR_TAGAILMENT2. The Del call comes before the flag test,
            // so every id is processed even after one has matched, and true means at least one was
            // removed.
            bool bl = false;
            for (int i = 0; i < DataSetDef.STR_TAGAILMENT2.Count; i++)
            {
                bl = (Del(DataSetDef.STR_TAGAILMENT2[i])) ? true : bl;
            }
            return bl;
        }


        //--------------------------------------------------------------------------
        // C0100～C0105 を実行中にする
        public void SetExecActiveSkillC01()
        {
            // Activates every held skill with one of these six ids, including duplicates.
            List<SkillBase> lst = GetSkillId(new string[6] { "C0100", "C0101", "C0102", "C0103", "C0104", "C0105" });

            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].SetExecActive();
            }
        }

        //-------------------------------------------
        //  スキルをIDで取得 sw = 0ならばpw[last] vl[last] それ以外は合算
        public List<int> GetQSkill(string skillId, int index, int sw)
        {
            // Returns [-1, -1] when no skill matches. index NONINDEX matches any unit index. sw 0
            // returns the last match's power and value; other sw values sum them from 0, skipping
            // negatives. Powers 4, -1 and 2 give a total of 6.
            List<SkillBase> lst = new List<SkillBase>();
            List<SkillBase> tmp;
            List<int> tlst = DataSetDef.SetInitialize<int>(2, -1);

            if ((tmp = GetSkillId(skillId)) != null)
            {
                lst.AddRange((index == DataSetDef.NONINDEX) ? tmp : tmp.FindAll(delegate (SkillBase a) { return (a.index == index); }));
                if (lst != null && lst.Count > 0)
                {
                    if (sw == 0) // last
                    {
                        tlst[0] = lst[lst.Count - 1].power;
                        tlst[1] = lst[lst.Count - 1].value;
                    }
                    else // total
                    {
                        tlst[0] = tlst[1] = 0;
                        for (int i = 0; i < lst.Count; i++)
                        {
                            tlst[0] = (lst[i].power > -1) ? tlst[0] + lst[i].power : tlst[0];
                            tlst[1] = (lst[i].value > -1) ? tlst[1] + lst[i].value : tlst[1];
                        }
                    }
                }

            }

            return tlst;
        }

        //--------------------------------------------------
        //  ステータス修正関連のみのスキル実行
        public List<string> CallStatusSkillExecCalc()
        {
            List<SkillBase> lst = GetSkillId(new string[]{"",""});
            SkillsControl sc = new SkillsControl();
            sc.skill = lst;
            return sc.BattleSkillExecCalc(sc, null, null, null, null);
        }

        /// <summary>
        /// Used by SkillIntegrate as an inert copy that carries a skill's data but does nothing
        /// when executed. setInfo does nothing, and execCalac returns null, which
        /// BattleSkillExecCalc skips when gathering messages.
        /// </summary>
        private class SkillBaseWork : SkillBase
        {
            public SkillBaseWork()
            {
            }

            public SkillBaseWork(SkillBase sb)
            {
                Set(sb);
            }

            public override void setInfo()
            {
            }

            public override List<string> execCalac()
            {
                return null;
            }
        }

    }
}
