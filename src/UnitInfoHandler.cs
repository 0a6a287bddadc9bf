/*
 * Fills a unit detail panel from a FunctionSets.DivUnitData held as the handler's current value.
 * ViewData reads the wrapped unit and writes its portrait, ranks, status values, equipment,
 * division, lineage, skills, tactics and policy/alignment icons into the panel's children, then
 * shows the panel. The SetSkillBlock helpers resolve skill ids against UserDataSet.passiveDataSet.
 * The favorite and leader handlers change the unit and fire update events. The comment handlers
 * write a description into _scomment for the skill, tactic or registration id they receive.
 */
using System;
using System.Collections.Generic;

using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using DataSet;

using CoreSystem;
using CoreSystem.Expander;

public class UnitInfoHandler : InfoHandlerBase, IShowInfo
{
    [SerializeField]
    [SetComponent("info/panel")]
    private GameObject _panel = null;

    [SerializeField]
    [SetComponent("info/panel/unitimage/image")]
    private Image _image = null;

    [SerializeField]
    [SetComponent("info/panel/unitimage/comment")]
    private ValueControl _comment = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/comment")]
    private ValueControl _scomment = null;

    [SerializeField]
    [SetComponent("info/panel/unitimage/script")]
    private ValueControl _script = null;

    [SerializeField]
    [SetComponent("info/panel/unitimage/rank")]
    private ValueControl _rank = null;

    [SerializeField]
    [SetComponent("info/panel/unitimage/Fav")]
    private ButtonExpander _fav = null;

    [SerializeField]
    private bool _Rreplace;

    [SerializeField]
    private UnityEvent _favoriteUpdate = null;

    [SerializeField]
    private UnityEvent _LeaderUpdate = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/titles")]
    private ValueControl _titles = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/unique")]
    private ValueControl _unique = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/level")]
    private ValueControl _level = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/hp")]
    private ValueControl _hp = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/job")]
    private Image _job = null;

    /// <summary>
    /// This sprite table also supplies the tactic icons in ViewData.
    /// </summary>
    [SerializeField]
    [SetAsset("JobImageObjects")]
    private JobImageObject _jobs = null;

    /// <summary>
    /// Two slots; the second is hidden when the unit has no second divine value.
    /// </summary>
    [SerializeField]
    [SetComponent("info/panel/unitstatus/divine{0}", 2)]
    private Image[] _divine = null;

    [SerializeField]
    [SetAsset("DivineImageObjects")]
    private DivineImageObject _divines = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/equips{0}", 2)]
    private ValueControl[] _equips = null;

    [SerializeField]
    [SetAsset("EquipImageObjects")]
    private EquipImageObject _equipsId = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/division")]
    private ValueControl _division = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/Land")]
    private Image _land = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/division/leader")]
    private ButtonExpander _dleader = null;

    /// <summary>
    /// Declared with the same path as _dleader; this one is the image that is recolored and hidden.
    /// </summary>
    [SerializeField]
    [SetComponent("info/panel/unitstatus/division/leader")]
    private Image _ileader = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/mother/icon")]
    private Image _mother = null;

    [SerializeField]
    [SetAsset("LandImageObjects")]
    private LandImageObject _landImage = null;

    [SerializeField]
    [SetAsset("RegImageObjects")]
    private RegImageObject _regImage = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/exp")]
    private ValueControl _exp = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/valor")]
    private ValueControl _valor = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/loyalty")]
    private ValueControl _loyalty = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/cost")]
    private ValueControl _cost = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/pay")]
    private ValueControl _pay = null;

    [SerializeField]
    [SetAsset("PaysImageObjects")]
    private PaysImageObject _paysImage = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/growth")]
    private ValueControl _growth = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/attack")]
    private ValueControl _attack = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/winner")]
    private ValueControl _winner = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/kill")]
    private ValueControl _kill = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/pow")]
    private ValueControl _pow = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/def")]
    private ValueControl _def = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/spd")]
    private ValueControl _spd = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/wis")]
    private ValueControl _wis = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/tribe")]
    private ValueControl _tribe = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/special")]
    private ValueControl _special = null;


    [SerializeField]
    [SetComponent("info/panel/unitskills/skill{0}", 8)]
    private ValueControl[] _skill = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/movement")]
    private ValueControl _movement = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/leader{0}", 2)]
    private ValueControl[] _leader = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/disleader{0}", 2)]
    private ValueControl[] _disleader = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/skillTitle{0}", 2)]
    private ValueControl[] _skillTitle = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/skillItem{0}", 4)]
    private ValueControl[] _skillItem = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/assist")]
    private ValueControl _assist = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/tactics{0}", 5)]
    private ValueControl[] _tactics = null;

    [SerializeField]
    [SetComponent("info/panel/unitstatus/nskill")]
    private ValueControl _nskill = null;

    [SerializeField]
    [SetComponent("info/panel/unitskills/reg{0}", 2)]
    private Image[] _regs = null;




    /// <summary>
    /// The panel starts hidden; ViewData shows it only after a unit has been drawn.
    /// </summary>
    void Start()
    {
        _panel.SetActive(false);
    }

    void Update()
    {

    }

    /// <summary>
    /// Does nothing unless the current value is a DivUnitData with a non-null unit, so in that case
    /// the panel keeps its previous contents.
    /// </summary>
    public override void ViewData()
    {
        var d = GetData<FunctionSets.DivUnitData>();
        if (d != null)
        {
            var e = d.unit;
            if (d.unit != null)
            {
                // The first image1 entry fills both {0} placeholders of the resource path.
                var path = "unitresource@bfs{0}:bs{0}".Params(e.unitDatas.image1[0]);
                AssetLoad.UpdateImage(_image, path);
                var f = e.DIVISION;
                // Enemy units are mirrored by a negative x scale; the else branch resets it,
                // because the same Image is reused for every unit.
                if (e.EnemyDivision)
                {
                    _image.rectTransform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    _image.rectTransform.localScale = new Vector3(1, 1, 1);
                }

                // Emptied on each redraw so a description left from the previous unit does not
                // linger.
                if (_scomment != null)
                {
                    _scomment.text = string.Empty;
                }
                _comment.text = e.unitDatas.comment;

                _rank.text = e.GetUnitRank(e.levelData.rank);
                if (_fav != null) { _fav.ButtonTarget.targetGraphic.color = e.favorite ? Color.red : Color.gray; }

                _script.text = e.GetInfoScript();
                _titles.text = e.titles[0].name + e.titles[1].name;
                // With debug switch 1 on, the unique text joins index, id, EnemyDivision and
                // dominion with colons, using -99 when the unit has no division; for example,
                // index 3, id 12, not enemy and no division gives "3:12:False:-99".
                if (GameDatas.debugSwitch[1])
                {
                    var z = f != null ? f.dominion : -99;
                    _unique.text = "{0}:{1}:{2}:{3}".Params(e.index, e.id, e.EnemyDivision, z);
                }
                else
                {
                    _unique.text = e.unique;
                }
                _level.value1 = e.levelData.level;
                _hp.value1 = e.hp.now;
                _hp.max1 = e.hp.max;
                _job.sprite = _jobs.sprites[e.unitDatas.job];

                _divine[0].sprite = _divines.sprites[e.divine[0]];
                // A second divine entry of -1 means there is none: the sprite is left as it was
                // and the slot is hidden below.
                if (e.divine[1] != -1)
                {
                    _divine[1].sprite = _divines.sprites[e.divine[1]];
                }

                _divine[1].gameObject.SetActive(!(e.divine[1] == -1));

                if (_land != null)
                {
                    _land.sprite = _landImage.sprites[e.GetLandType()];
                }

                // The leader marker is white when the division's leader is this unit's location,
                // gray for other members, and hidden for units without a division.
                if (f != null)
                {
                    _ileader.gameObject.SetActive(true);
                    _ileader.color = f.leader == e.location ? Color.white : Color.gray;
                    _division.text = f.unique;
                }
                else
                {
                    _ileader.gameObject.SetActive(false);
                    _division.text = string.Empty;
                }

                // An equip slot is filled only when its id is not -1 and lies within the sprite
                // table; otherwise it is left gray and empty.
                for (int x = 0; x < 2; x++)
                {
                    _equips[x].text = string.Empty;
                    var eid = e.unitDatas.equipID[x];
                    if (eid != -1 && eid < _equipsId.sprites.Length)
                    {
                        _equips[x].targetImage.sprite = _equipsId.sprites[eid];
                        _equips[x].targetImage.color = Color.white;
                        _equips[x].text = e.equips[x].name;
                    }
                    else
                    {
                        _equips[x].targetImage.sprite = null;
                        _equips[x].targetImage.color = Color.gray;
                        _equips[x].text = string.Empty;
                    }
                }

                _exp.value1 = e.levelData.exp;
                // Fixed maximum for the experience control.
                _exp.max1 = 99999999;
                _growth.text = e.unitDatas.growth;
                _valor.value1 = e.valor;
                _loyalty.value1 = e.loyalty;
                _cost.value1 = e.cost;
                if (_pay != null)
                {
                    _pay.value1 = e.Payment((int)DataSetDef.PAYMENTS.INITIAL);
                    // The sprite index is offset by 4, so pay -4 selects sprite 0 and pay 0
                    // selects sprite 4.
                    _pay.targetImage.sprite = _paysImage.sprites[e.pay + 4];
                }

                if (_attack != null)
                {
                    // Shows the larger of attack and strike with a matching label; equal values
                    // count as attack.
                    if (e.ranking.attack >= e.ranking.strike)
                    {
                        _attack.TextTarget2.text = "最大D";
                        _attack.value1 = e.ranking.attack;
                    }
                    else
                    {
                        _attack.TextTarget2.text = "最大R";
                        _attack.value1 = e.ranking.strike;
                    }
                }
                if (_winner != null) { _winner.value1 = e.ranking.winner; }
                if (_kill != null) { _kill.value1 = e.ranking.kill; }

                _pow.value1 = e.status.pow;
                _pow.text2 = string.Empty;
                _def.value1 = e.status.def;
                _def.text2 = string.Empty;
                _spd.value1 = e.status.spd;
                _spd.text2 = string.Empty;
                _wis.value1 = e.status.wis;
                _wis.text2 = string.Empty;
                _tribe.text = e.tribe;
                _special.text = e.special;

                if (_mother != null)
                {
                    // A parent index above -1 looks up the heroine whose mother matches it and
                    // shows her face icon; otherwise the icon is disabled.
                    if (e.parent > -1)
                    {
                        var heroinData = UserDataSet.Save.heroineData.Find(a => a.mother == e.parent);
                        path = "chip_face_mam_L:{0}".Params(heroinData.iconImage);
                        _mother.sprite = AssetLoad.Resource<Sprite>(path);
                        _mother.enabled = true;
                    }
                    else
                    {
                        _mother.enabled = false;
                    }
                }

                for (int x = 0; x < 8; x++)
                {
                    SetSkillBlock(_skill, x, e.unitDatas.skillBase[x]);
                }

                SetSkillBlock(_movement, e.unitDatas.movement[0]);

                // When disleader slots exist and the unit is in a division it does not lead, its
                // leader skills are drawn into the disleader slots and the leader slots are
                // hidden. The division's leader and units with no division use the leader slots.
                // Without disleader slots, the leader slots are always used.
                if (_disleader[0] != null)
                {
                    if (f != null && f.leader != e.location)
                    {
                        for (int x = 0; x < 2; x++)
                        {
                            _leader[x].gameObject.SetActive(false);
                            _disleader[x].gameObject.SetActive(true);
                            SetSkillBlock(_disleader, x, e.unitDatas.leader[x]);
                        }
                    }
                    else
                    {
                        for (int x = 0; x < 2; x++)
                        {
                            _leader[x].gameObject.SetActive(true);
                            _disleader[x].gameObject.SetActive(false);
                            SetSkillBlock(_leader, x, e.unitDatas.leader[x]);
                        }
                    }
                }
                else
                {
                    for (int x = 0; x < 2; x++)
                    {
                        _leader[x].gameObject.SetActive(true);
                        SetSkillBlock(_leader, x, e.unitDatas.leader[x]);
                    }
                }

                for (int x = 0; x < 2; x++)
                {
                    SetSkillBlock(_skillTitle, x, e.skillTitle[x]);
                }

                for (int x = 0; x < 4; x++)
                {
                    SetSkillBlock(_skillItem, x, e.skillItem[x]);
                }

                SetSkillBlock(_assist, e.unitDatas.assist[0]);

                if (_nskill != null)
                {
                    SetSkillBlock2(_nskill, e.unitDatas.administration[0]);
                }

                // Only active tactic slots are touched. Each is first reset to empty text, a
                // hidden icon and an empty info id. It is then filled only if the id is non-empty,
                // found in the tactics set, and the unit's LEVEL has reached the tactic's level.
                for (int x = 0; x < 5; x++)
                {
                    if (_tactics[x].gameObject.activeSelf)
                    {
                        var z = e.unitDatas.tactics[x];
                        var tid = z.id;
                        _tactics[x].text = string.Empty;
                        _tactics[x].targetImage.enabled = false;
                        _tactics[x].GetComponent<InfoEventHandler>().SetID(string.Empty);
                        var tz = LDDataSetBase<LDTacticsDataSet, TacticsDataSet>.Instance.Find(a => a.id == tid);
                        if (!string.IsNullOrEmpty(tid) && tz != null && e.LEVEL >= tz.level)
                        {
                            _tactics[x].text = "Lv{0} {1}".Params(tz.USELEVEL, tz.name);
                            _tactics[x].targetImage.sprite = _jobs.sprites[tz.icon];
                            _tactics[x].targetImage.enabled = true;
                            _tactics[x].GetComponent<InfoEventHandler>().SetID(tid);
                        }
                    }
                }

                // Policy and alignment indices are stored as string ids, so OnReg0Comment and
                // OnReg1Comment can parse them back to look up the matching comment.
                if (_regs[0] != null)
                {
                    _regs[0].sprite = _regImage.policy[e.unitDatas.policy];
                    _regs[0].GetComponent<InfoEventHandler>().SetID(e.unitDatas.policy.ToString());
                }

                if (_regs[1] != null)
                {
                    _regs[1].sprite = _regImage.alignment[e.unitDatas.alignment];
                    _regs[1].GetComponent<InfoEventHandler>().SetID(e.unitDatas.alignment.ToString());
                }

                _panel.SetActive(true);
            }
        }
    }

    public override void ViewClear()
    {
        _panel.SetActive(false);
    }

    // IShowInfo
    public void InfomationDrawData(UnitData ud)
    {
        // A new DivUnitData is never the reference already held, so SetData always redraws before
        // OnShow.
        SetData(new FunctionSets.DivUnitData(ud));
        OnShow();
    }

    /// <summary>
    /// Same text rule as SetSkillBlock, but leaves the InfoEventHandler id untouched.
    /// </summary>
    public void SetSkillBlock2(ValueControl v, SkillData sk)
    {
        v.text = sk.id;
        var ppd = UserDataSet.passiveDataSet.Find(a => a.id == sk.id);
        if (ppd != null)
        {
            if (sk.power < 1000)
            {
                v.text = "{0} {1}".Params(ppd.name, sk.power);
            }
            else
            {
                v.text = "{0}".Params(ppd.name);
            }
        }
    }

    /// <summary>
    /// Starts with the raw id as text and an empty info id. If the id matches a passive, the text
    /// becomes its name plus power when power is below 1000 (power 30 gives "Name 30"), or the name
    /// alone otherwise. The id is then registered on the InfoEventHandler.
    /// </summary>
    public void SetSkillBlock(ValueControl v, SkillData sk)
    {
        v.text = sk.id;

        v.GetComponent<InfoEventHandler>().SetID(string.Empty);
        var ppd = UserDataSet.passiveDataSet.Find(a => a.id == sk.id);
        if (ppd != null)
        {
            if (sk.power < 1000)
            {
                v.text = "{0} {1}".Params(ppd.name, sk.power);
            }
            else
            {
                v.text = "{0}".Params(ppd.name);
            }
            v.GetComponent<InfoEventHandler>().SetID(sk.id);
        }
    }

    public void SetSkillBlock(ValueControl[] v, int ix, SkillData sk)
    {
        SetSkillBlock(v[ix], sk);
    }

    public void OnUnitView(ButtonEventData e)
    {
    }

    /// <summary>
    /// インフォハンドラー登録済みパッシブ検索
    /// </summary>
    public Dictionary<string, PassiveDataSet> GetSkillCache()
    {
        // Keyed by passive id; Dictionary.Add throws ArgumentException if two passives share an
        // id.
        var skillCache = new Dictionary<string, PassiveDataSet>();

        for (int x = 0; x < UserDataSet.passiveDataSet.Count; x++)
        {
            skillCache.Add(UserDataSet.passiveDataSet[x].id, UserDataSet.passiveDataSet[x]);
        }

        return skillCache;
    }

    /// <summary>
    /// パッシブskillの解説
    /// </summary>
    public void OnSkillComment(string id)
    {
        // An unknown id blanks the comment rather than keeping the previous one.
        var v = string.Empty;
        var d = UserDataSet.passiveDataSet.Find(a => a.id == id);
        if (d != null)
        {
            v = d.comment;
        }
        _scomment.text = v;
    }

    /// <summary>
    /// 戦法skillの解説
    /// </summary>
    public void OnTacticsComment(string id)
    {
        var v = string.Empty;
        var td = UserDataSet.tacticsDataSet.Find(a => a.id == id);
        if (td != null)
        {
            // Splits on ';' and keeps all but the last two segments, one per line, with full-width
            // parentheses turned into ASCII ones; "a;b;c;d" gives a and b on separate lines.
            var tx = td.comment.Split(';');
            for (int x = 0; x < tx.Length - 2; x++)
            {
                tx[x] = tx[x].Replace("（", "(");
                tx[x] = tx[x].Replace("）", ")");
                v += tx[x] + "\n";
            }
        }
        _scomment.text = v;
    }

    /// <summary>
    /// Flips the unit's favorite flag, recolors the button red or gray to match, and notifies
    /// _favoriteUpdate listeners.
    /// </summary>
    public void OnSetFavorite(ButtonEventData e)
    {
        if (_data != null)
        {
            var d = GetData<FunctionSets.DivUnitData>();
            var u = d.unit;
            if (u != null)
            {
                PlaySound(soundResources.Tick);
                u.favorite = !u.favorite;
                _fav.ButtonTarget.targetGraphic.color = u.favorite ? Color.red : Color.gray;
                if (_favoriteUpdate != null) { _favoriteUpdate.Invoke(); }
                Debug.Log("OnSetFavorite = " + u.favorite);
            }
        }
    }

    public void OnSetLeader(ButtonEventData e)
    {
        if (_data != null)
        {
            var d = GetData<FunctionSets.DivUnitData>();
            var u = d.unit;
            if (u != null)
            {
                var r = u.DIVISION;
                // Leadership changes only for a unit in a division whose IsPosition is false. The
                // unit's location becomes the leader, and SetLeaderIntegrity runs on the division
                // before the marker and listeners are updated.
                if(r!=null && !r.IsPosition)
                {
                    PlaySound(soundResources.Tick);
                    r.leader = u.location;
                    FunctionSet.Instance.division.SetLeaderIntegrity(r);
                    _ileader.color = r.leader == u.location ? Color.white : Color.gray;
                    if (_LeaderUpdate != null) { _LeaderUpdate.Invoke(); }
                }
                Debug.Log("OnSetLeader = " + r.leader);
            }
        }
    }

    public void OnReg0Comment(string id)
    {
        // The id is the stringified index set in ViewData; a non-numeric id makes int.Parse throw
        // FormatException.
        var a = int.Parse(id);
        _scomment.text = ExtraConstants.policyComm[a];
    }

    public void OnReg1Comment(string id)
    {
        var a = int.Parse(id);
        _scomment.text = ExtraConstants.alignmentComm[a];
    }
}
