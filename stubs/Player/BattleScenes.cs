// The Unity player's part, not the game's code: the battle's scenes (the debug selector, the battle, the final
// result) as the objects that hold their controllers, and the inspector's values and wiring their scene files held.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// The battle: its controller, the view that plays the tags, the calculation, and the panels and windows they
        /// drive. The objects that hold a controller are here; their inner parts and prefabs are in BattleInspector.
        /// </summary>
        static (string, string[])[] BattleScene()
        {
            return new (string, string[])[] {
                ("BattleScene", new[] { "BattleControl" }), ("BattleScene/auto", new[] { "Image" }), ("BattleScene/auto/Text", new[] { "TextMeshProUGUI" }),
                ("BattleCalc", new[] { "BattleCalc", "BattleExec" }),   // skills find it by name (DataSetDef.STR_BATTLECALC)
                ("BattleScene/View", new[] { "BattleView" }), ("BattleScene/View/VersusPanel", new[] { "VersusPanelControl" }),
                ("BattleScene/View/waitCanvas", new[] { "WaitButtonControl" }), ("BattleScene/View/battleScript", new[] { "ScriptControl" }),
                ("BattleScene/View/mainCamera", new[] { "Camera", "PostEffectMonoTone" }), ("BattleScene/View/Scenery", new[] { "StageData" }),
                ("BattleScene/View/Scenery/Scenery", new[] { "SpriteRenderer" }), ("BattleScene/View/fadePanel", new[] { "Image" }),
                ("BattleScene/View/WarfarePanle", new[] { "Image" }), ("BattleScene/View/encountExplosion", new[] { "ParticleSystem" }),
                ("BattleScene/View/selfExplosion/0", new[] { "ParticleSystem" }), ("BattleScene/View/selfExplosion/1", new[] { "ParticleSystem" }),
                ("BattleScene/Ui", new[] { "BattleUiHandler" }), ("BattleScene/Main", new[] { "MainPanelControl" }),
                ("BattleScene/Field", new[] { "FieldPanelControl" }), ("BattleScene/Encount", new[] { "EncountPanelControl" }),
                ("BattleScene/UnitSprite", new[] { "UnitSpriteControl" }), ("BattleScene/Result", new[] { "ResultControl" }),
                ("BattleScene/Result/resultWindow", new[] { "ResultValueControl" }), ("BattleScene/Result/itmeWindow", new[] { "ResultRewardControl" }),
                ("BattleScene/Result/unitWindow", new[] { "ResultUnitControl" }), ("BattleScene/Result/FadePanel", new[] { "Image" }),
                ("BattleScene/Assist/0", new[] { "AssistCutinControl2" }), ("BattleScene/Assist/1", new[] { "AssistCutinControl2" }),
                ("BattleScene/AssistCutin", new[] { "AssistCutinControl" }), ("BattleScene/Cutin", new[] { "CutinControl" }),
                ("BattleScene/TagTest", new[] { "TagTestController" }), ("BattleScene/EffectTest", new[] { "EffectTestController" }),
                ("BattleScene/TacticsEffect", new[] { "TacticsEffectControl" }), ("BattleScene/Stance", new[] { "StanceInterfaceControl" }),
                ("BattleScene/UnitControl", new[] { "UnitControl" }), ("BattleScene/Tactical", new[] { "TacticalInterfaceControl" }),
                ("BattleScene/UnitInfo", new[] { "UnitInformationCardControl" }) };
        }

        /// <summary>UI objects named 0..n-1 under a parent, each with the components (a list the inspector held).</summary>
        static List<GameObject> Row(Transform parent, string name, int n, params Type[] types)
        {
            var list = Make(name, parent);
            return Enumerable.Range(0, n).Select(i => Make(i.ToString(), list.transform, types)).ToList();
        }

        static List<T> Row<T>(Transform parent, string name, int n, params Type[] more) where T : Component
        {
            return Row(parent, name, n, new[] { typeof(T) }.Concat(more).ToArray()).Select(g => g.GetComponent<T>()).ToList();
        }

        /// <summary>A prefab: built under an inactive holder of the scene, so that it wakes only as an instance.</summary>
        static GameObject Prefab(Transform holder, string name, params Type[] types)
        {
            return Make(name, holder, types);
        }

        static readonly Type TMP = typeof(TMPro.TextMeshProUGUI), IMG = typeof(UnityEngine.UI.Image);

        /// <summary>
        /// What the battle's scene file held besides the controllers: the panels' parts (lists of texts, gauges and
        /// icons), the unit objects (36 waiting, 12 fighting), the prefabs (plates, status panels, damage numbers,
        /// skill plates, boards) and the lists of pictures and materials (missing art: blank), the menu buttons' wiring.
        /// </summary>
        static void BattleInspector(Func<string, GameObject> at)
        {
            // Unlike a real prefab, which is an asset kept outside any scene, each prefab here is
            // a live scene object under this holder. The holder is set inactive so that the
            // components put on those objects do not wake while they sit there. In Unity, an
            // object set active on its own becomes active in a copy made by Instantiate that is
            // placed outside the holder.
            var holder = new GameObject("BattleScene Prefabs").transform;
            holder.gameObject.SetActive(false);
            T C<T>(string path) where T : Component => at(path).GetComponent<T>();

            // the view
            var view = C<BattleSystem.BattleView>("BattleScene/View");
            var vt = view.transform;
            SetField(view, "warfarePanleImages", new List<Sprite>(new Sprite[6]));
            Make("WarfarePanleText", at("BattleScene/View/WarfarePanle").transform, TMP);
            SetField(view, "WarfarePanleText", at("BattleScene/View/WarfarePanle/WarfarePanleText").GetComponent<TMPro.TextMeshProUGUI>());
            SetField(view, "surprisePanlePrefab", new List<GameObject> { Prefab(holder, "Surprise0"), Prefab(holder, "Surprise1") });
            var board = Prefab(holder, "AttackerBoard", IMG, typeof(BattleSystem.AttackScript));
            Make("unique", board.transform, TMP); Make("lines", board.transform, TMP);
            SetField(view, "attackerBoardPrefab", board);
            var icon = Prefab(holder, "TacticsEffectIcon", typeof(BattleSystem.TacticsEffectIconControl));
            SetField(view, "tacticsEffectIconprefab", icon);
            Row(vt, "tacticsEffectIconPanel", 2);
            var versus = C<BattleSystem.VersusPanelControl>("BattleScene/View/VersusPanel");
            SetField(versus, "vsPanelSprite", new List<Sprite>(new Sprite[2]));
            SetField(versus, "jobSprite", new List<Sprite>(new Sprite[16]));
            Row<UnityEngine.UI.Image>(versus.transform, "job", 2); Row<UnityEngine.UI.Image>(versus.transform, "hpGauge", 2);
            Row<TMPro.TextMeshProUGUI>(versus.transform, "hpText", 2); Row<TMPro.TextMeshProUGUI>(versus.transform, "status", 8);
            Row<TMPro.TextMeshProUGUI>(versus.transform, "unique", 2);
            // the talk before and after: the two portraits, the name, the lines; its button goes on to the next line
            var script = at("BattleScene/View/battleScript");
            Row(script.transform, "image", 2, IMG);
            Make("lines", script.transform, typeof(UnityEngine.UI.Text), typeof(TypefaceAnimator));
            var next = Make("Next", Make("panel", script.transform).transform, typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>();
            next.onClick.AddListener(script.GetComponent<BattleSystem.ScriptControl>().OnNext);
            next.onClick.AddListener(C<BattleSystem.BattleControl>("BattleScene").OnNext);
            // the click-wait modal: a full-screen button that lets the round go on
            var wait = C<BattleSystem.WaitButtonControl>("BattleScene/View/waitCanvas");
            var waitButton = Make("WaitButton", Make("Panel", wait.transform).transform, IMG, typeof(UnityEngine.UI.Button));
            waitButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(wait.ClickWait);
            SetField(wait, "button", waitButton);

            // the units: 36 waiting (6 divisions of 6) and 12 fighting, with their damage numbers, skill plates and ailments
            var sprites = C<BattleSystem.UnitSpriteControl>("BattleScene/UnitSprite");
            SetField(sprites, "shederMaterialList", Enumerable.Range(0, 9).Select(i => new Material(Shader.Find("Sprites/Default"))).ToList());
            SetField(sprites, "commonPrefab", Enumerable.Range(0, 3).Select(i => Prefab(holder, "Common" + i)).ToList());
            SetField(sprites, "ailmentPrefab", Enumerable.Range(0, 12).Select(i => Prefab(holder, "Ailment" + i)).ToList());
            Row(sprites.transform, "StandbyDrawArea", 2); Row(sprites.transform, "BattleDrawArea", 2);
            var numbers = Enumerable.Range(0, 3).Select(i => Prefab(holder, "DamageNumber" + i, TMP, typeof(BattleSystem.DamageView))).ToList();
            foreach (var n in numbers) SetField(n.GetComponent<BattleSystem.DamageView>(), "text", n.GetComponent<TMPro.TextMeshProUGUI>());
            var plate = Prefab(holder, "SkillPlate", IMG, typeof(BattleSystem.PlateView));
            Make("txt", plate.transform, TMP);
            var ailments = Enumerable.Range(0, 12).Select(i => Prefab(holder, "UnitAilment" + i)).ToList();
            GameObject Unit(Transform parent, string name)
            {
                var u = Make(name, parent, typeof(BattleSystem.UnitMotionControl));
                var motion = u.GetComponent<BattleSystem.UnitMotionControl>();
                motion.sprite = Make("sprite", u.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
                motion.guideBeacon = Make("guideBeacon", u.transform);
                motion.guideBeacons = Enumerable.Range(0, 7).Select(i => Make(((BattleSystem.Beacon)i).ToString(), motion.guideBeacon.transform).transform).ToList();
                Make("SkillPanel", u.transform);
                motion.damageTextPrefab = numbers;
                motion.skillPanelPrefab = plate;
                motion.ailmentPrefab = ailments;
                return u;
            }
            var standby = Make("standby", sprites.transform);
            var battles = Make("battles", sprites.transform);
            sprites.standby = Enumerable.Range(0, 36).Select(i => Unit(standby.transform, i.ToString())).ToList();
            sprites.battles = Enumerable.Range(0, 12).Select(i => Unit(battles.transform, i.ToString())).ToList();

            // the status panels: unit and division status prefabs, division plates, target cursors
            var main = C<BattleSystem.MainPanelControl>("BattleScene/Main");
            var mt = main.transform;
            main.materials = Enumerable.Range(0, 7).Select(i => new Material(Shader.Find("UI/Default"))).ToList();
            main.unitStatusParent = Row(mt, "unitStatusParent", 6);
            main.divisionStatusParent = Row(mt, "divisionStatusParent", 2);
            main.fieldDivisionIconPanel = Row(mt, "fieldDivisionIconPanel", 6);
            main.divisionStatusTarget = Row(mt, "divisionStatusTarget", 6, IMG);
            main.targetCursor = Row(mt, "targetCursor", 6, IMG);
            main.diviTargetPosX = new List<int> { 0, 0, 0, 0, 0, 0 };
            main.diviTargetPosY = new List<int> { 0, 0, 0, 0, 0, 0 };
            main.divisionNamePanels = new List<GameObject>(new GameObject[6]);
            main.statusDiviPanels = new List<GameObject>(new GameObject[6]);
            main.statusUnitPanels = new List<GameObject>(new GameObject[36]);
            var name = Prefab(holder, "DivisionPlate", typeof(BattleSystem.DivisionPlateControl));
            Make("skillname", name.transform, TMP); Make("diviName", name.transform, TMP);
            main.diviNamePrefab = name;
            main.statusDiviPrefab = Enumerable.Range(0, 3).Select(i =>
            {
                var d = Prefab(holder, "DivisionStatus" + i, typeof(BattleSystem.DivisionStatusController));
                Row(d.transform, "units", 6, IMG, typeof(UnityEngine.UI.Button));
                Row(d.transform, "leader", 6, IMG); Row(d.transform, "hpGaugePersonal", 6, IMG); Row(d.transform, "cursor", 6, IMG);
                Row(d.transform, "status", 4, TMP);
                Make("diviName", d.transform, TMP); Make("tacticsText", d.transform, TMP); Make("hpTextTotal", d.transform, TMP);
                Make("hpGaugeTotal", d.transform, IMG);
                SetField(d.GetComponent<BattleSystem.DivisionStatusController>(), "divisionCursorList", new List<Sprite>(new Sprite[2]));
                return d;
            }).ToList();
            main.statusUnitPrefab = Enumerable.Range(0, 2).Select(i =>
            {
                var u = Prefab(holder, "UnitStatus" + i, typeof(BattleSystem.UnitStatusControl));
                var control = u.GetComponent<BattleSystem.UnitStatusControl>();
                Row(u.transform, "divine", 2, IMG); Row(u.transform, "status", 4, TMP); Row(u.transform, "target", 3, IMG);
                Make("button", u.transform, IMG, typeof(UnityEngine.UI.Button));
                control.jobImage = new List<Sprite>(new Sprite[16]);
                control.divineImage = new List<Sprite>(new Sprite[16]);
                return u;
            }).ToList();
            main.toolTipPrefab = Prefab(holder, "ToolTip");

            // the field panel, the tactics icons, the command menu
            var field = C<BattleSystem.FieldPanelControl>("BattleScene/Field");
            field.wallTexts = Row<TMPro.TextMeshProUGUI>(field.transform, "wallTexts", 2);
            field.barrierTexts = Row<TMPro.TextMeshProUGUI>(field.transform, "barrierTexts", 2);
            field.diviIcons = Row<UnityEngine.UI.Button>(field.transform, "diviIcons", 6, IMG);
            field.forceTexts = Row<TMPro.TextMeshProUGUI>(field.transform, "forceTexts", 6);
            field.policyIcons = Row<UnityEngine.UI.Image>(field.transform, "policyIcons", 6);
            field.alignmentIcons = Row<UnityEngine.UI.Image>(field.transform, "alignmentIcons", 6);
            field.panelParents = Row(field.transform, "panelParents", 2);
            field.panelPrefab = Prefab(holder, "FieldPanel", IMG);
            var tactics = C<BattleSystem.TacticsEffectControl>("BattleScene/TacticsEffect");
            tactics.iconParents = Row(tactics.transform, "iconParents", 2);
            var tacticsIcon = Prefab(holder, "TacticsIcon", typeof(BattleSystem.TacticsEffectIconControl));
            tactics.iconPrefab = tacticsIcon;
            var ui = C<BattleSystem.BattleUiHandler>("BattleScene/Ui");
            // the menu: start the round, retreat, tactics, status view, win skip (hidden from difficulty 2)
            var menu = Make("menuButtons", ui.transform);
            var start = Make("BattleStart", menu.transform, typeof(UnityEngine.UI.Button));
            start.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.BattleStart);
            var escape = at("BattleScene/Ui/Buttons/Escape");
            var tactical = Make("Tactical", menu.transform, typeof(UnityEngine.UI.Button));
            tactical.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.OpenTactical);
            var status = Make("Status", menu.transform, typeof(UnityEngine.UI.Button));
            status.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.Status);
            SetField(ui, "menuButtons", new List<GameObject> { start, escape, tactical, status, at("BattleScene/Ui/Buttons/WinSkip") });
            SetField(ui, "divisionArea", Row(ui.transform, "divisionArea", 6));
            SetField(ui, "diviButtons", Row(ui.transform, "diviButtons", 6, typeof(UnityEngine.UI.Button)));
            SetField(ui, "stanceButtons", Row(ui.transform, "stanceButtons", 6, typeof(UnityEngine.UI.Button)));

            // the encounter panel
            var encount = C<BattleSystem.EncountPanelControl>("BattleScene/Encount");
            SetField(encount, "flags", Row<UnityEngine.UI.Image>(encount.transform, "flags", 2));
            SetField(encount, "tacticalSkillNames", Row<TMPro.TextMeshProUGUI>(encount.transform, "tacticalSkillNames", 6));
            SetField(encount, "tacticalSkillCheckMarks", Row<UnityEngine.UI.Image>(encount.transform, "tacticalSkillCheckMarks", 6));
            SetField(encount, "statusTexts", Row<TMPro.TextMeshProUGUI>(encount.transform, "statusTexts", 2));
            SetField(encount, "hp", Row<UnityEngine.UI.Image>(encount.transform, "hp", 2));
            SetField(encount, "hpText", Row<TMPro.TextMeshProUGUI>(encount.transform, "hpText", 2));
            SetField(encount, "dominion", Row<TMPro.TextMeshProUGUI>(encount.transform, "dominion", 2));
            SetField(encount, "flagsImageList", new List<Sprite>(new Sprite[DataSetDef.STR_DOMINIONS_NAME.Count]));

            // the cut-ins
            foreach (var cut in new[] { "BattleScene/Cutin", "BattleScene/Assist/0", "BattleScene/Assist/1", "BattleScene/AssistCutin" })
            {
                var t = at(cut).transform;
                Make("title", t, typeof(UnityEngine.UI.Text), typeof(TypefaceAnimator), typeof(TypefaceAnimator));
                Make("text2", t, typeof(UnityEngine.UI.Text), typeof(TypefaceAnimator), typeof(TypefaceAnimator));
                Make("image", t, IMG); Make("cutinBG", t, typeof(UnityEngine.UI.RawImage), typeof(BattleSystem.UVScroll)); Make("cutinGrp", t, IMG);
                Make("text", t, TMP); Make("particle", t, typeof(ParticleSystem));
                Row<UnityEngine.UI.RawImage>(t, "laser", 4);
            }
            foreach (var cut in new[] { "BattleScene/Assist/0", "BattleScene/Assist/1" })
            {
                Row(at(cut).transform, "images", 6, IMG); Row(at(cut).transform, "texts", 6, TMP);
            }
            var assist = at("BattleScene/AssistCutin").transform;
            Row(assist, "cutins", 2); Row(assist, "cutinBG", 2, typeof(UnityEngine.UI.RawImage), typeof(BattleSystem.UVScroll)); Row(assist, "line", 2);
            Row(assist, "image", 2, IMG); Row(assist, "text", 2, TMP); Row<UnityEngine.UI.RawImage>(assist, "laserObject", 4);

            // the stance window, the unit targets, the result's rewards
            var stance = at("BattleScene/Stance").transform;
            var stancePrefab = Enumerable.Range(0, 2).Select(i =>
            {
                var d = Prefab(holder, "Stance" + i, typeof(BattleSystem.StanceDivisionControl));
                Row(d.transform, "icons", 6, IMG); Row(d.transform, "icon", 2, IMG);
                Row(d.transform, "lavel", 2, TMP); Row(d.transform, "comment", 2, TMP);
                var control = d.GetComponent<BattleSystem.StanceDivisionControl>();
                control.policyImage = new List<Sprite>(new Sprite[DataSetDef.STR_UNITDATASET_POLICY.Count]);
                control.alignmentImage = new List<Sprite>(new Sprite[DataSetDef.STR_UNITDATASET_ALIGNMENT.Count]);
                return d;
            }).ToList();
            SetField(C<BattleSystem.StanceInterfaceControl>("BattleScene/Stance"), "stancePrefab", stancePrefab);
            SetField(C<BattleSystem.StanceInterfaceControl>("BattleScene/Stance"), "stanceParent", Row(stance, "stanceParent", 2));
            var units = C<BattleSystem.UnitControl>("BattleScene/UnitControl");
            SetField(units, "players", Row(units.transform, "players", 6)); SetField(units, "enemys", Row(units.transform, "enemys", 6));
            SetField(units, "targetPrefab", Prefab(holder, "Target"));
            var rewards = C<BattleSystem.ResultRewardControl>("BattleScene/Result/itmeWindow");
            var item = Prefab(holder, "Treasure", typeof(BattleSystem.VsTreasureDataControl));
            rewards.itemPrefab = item;
            rewards.itemParent = Make("items", rewards.transform).transform;
            var result = C<BattleSystem.ResultControl>("BattleScene/Result");
            Make("close", result.transform, typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(result.Close);
            Make("skipButton", result.transform, typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(result.Skip);
            var value = C<BattleSystem.ResultValueControl>("BattleScene/Result/resultWindow");
            value.rewardText = Row<TMPro.TextMeshProUGUI>(value.transform, "rewardText", 5);
            value.markImage = new List<Sprite>(new Sprite[8]);
            var tactic = C<BattleSystem.TacticalInterfaceControl>("BattleScene/Tactical");
            var window = Make("Window", tactic.transform).transform;   // the panel View shows and Close hides
            window.gameObject.SetActive(false);
            tactic.diviName = Make("diviName", window, typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>();
            tactic.tacticsButtons = Row<UnityEngine.UI.Button>(window, "tacticsButtons", 4);
            for (int i = 0; i < 4; i++) { int n = i; tactic.tacticsButtons[i].onClick.AddListener(() => tactic.OnSelect(n)); }
            tactic.tacticsTexts = Row<TMPro.TextMeshProUGUI>(window, "tacticsTexts", 4);

            foreach (Transform prefab in holder) Wake(prefab.gameObject);
        }

        /// <summary>
        /// The final result: a row per battle (the field, the invader, the outcome, each side's divisions with their
        /// damage and HP), the spoils, and the totals of the rewards (food/magic/materials/funds, result, damage).
        /// </summary>
        static void FinalInspector(Func<string, GameObject> at)
        {
            var holder = new GameObject("FinalResultView Prefabs").transform;
            holder.gameObject.SetActive(false);
            var final = at("FinalResultView").GetComponent<BattleSystem.FinalResultControl>();
            // its texts, image and panels are the children SceneReferences makes for them
            var row = Prefab(holder, "Battle", typeof(BattleSystem.VsDivisionDataControl));
            var battle = row.GetComponent<BattleSystem.VsDivisionDataControl>();
            battle.resultImage = new List<Sprite>(new Sprite[3]);
            var vs = Prefab(holder, "Divisions", typeof(BattleSystem.VsDivisionPrefabControl));
            var divisions = vs.GetComponent<BattleSystem.VsDivisionPrefabControl>();
            divisions.playerObject = Make("player", vs.transform);
            divisions.enemyObject = Make("enemy", vs.transform);
            foreach (var (side, o) in new[] { ("player", divisions.playerObject), ("enemy", divisions.enemyObject) })
            {
                var icons = Row<UnityEngine.UI.Image>(o.transform, "icons", 6);
                var hp = Make("hpImage", o.transform, IMG).GetComponent<UnityEngine.UI.Image>();
                var hpText = Make("hpText", o.transform, TMP).GetComponent<TMPro.TextMeshProUGUI>();
                var name = Make("name", o.transform, TMP).GetComponent<TMPro.TextMeshProUGUI>();
                var damage = Make("damage", o.transform, TMP).GetComponent<TMPro.TextMeshProUGUI>();
                if (side == "player") { divisions.players = icons; divisions.playerHpImage = hp; divisions.playerHpText = hpText; divisions.playerName = name; divisions.playerDamage = damage; }
                else { divisions.enemys = icons; divisions.enemyHpImage = hp; divisions.enemyHpText = hpText; divisions.enemyName = name; divisions.enemyDamage = damage; }
            }
            divisions.materials = Enumerable.Range(0, 2).Select(i => new Material(Shader.Find("UI/Default"))).ToList();
            battle.vsDivisionPlafab = vs;
            final.battlePrefab = row;
            final.battleParent = Make("battles", final.transform).transform;
            final.treasurePrefab = Prefab(holder, "Treasure", typeof(BattleSystem.VsTreasureDataControl));
            final.treasureParent = Make("treasures", final.transform).transform;
            final.rewardTexts = Row<TMPro.TextMeshProUGUI>(final.transform, "rewardTexts", 6);
            foreach (Transform prefab in holder) Wake(prefab.gameObject);
        }

        /// <summary>
        /// The debug battle selector: the army lists (each with its three division texts and assist choices, its dominion
        /// slider and test-divisions toggle), the field list, the difficulty, berserk, week and time sliders, the encount toggle.
        /// </summary>
        static (string, string[])[] BattleSelector()
        {
            var o = new List<(string, string[])> {
                ("BattleSelector", new[] { "BattleSelecter" }), ("BattleSelector/StartButton", new[] { "Button" }),
                ("BattleSelector/field", new[] { "Dropdown", "FieldSelecter" }), ("BattleSelector/encount", new[] { "Toggle" }) };
            foreach (var slider in new[] { "difficulty", "berserk", "week", "time" }) o.Add(("BattleSelector/" + slider, new[] { "Slider" }));
            foreach (var side in new[] { "player", "enemy" })
            {
                o.Add(("BattleSelector/" + side, new[] { "Dropdown", "DivisionSelecter" }));
                o.Add(("BattleSelector/" + side + "/armyNumbers", new[] { "Slider" }));
                o.Add(("BattleSelector/" + side + "/testDivisionOnly", new[] { "Toggle" }));
                o.Add(("BattleSelector/add" + char.ToUpper(side[0]) + side.Substring(1) + "Level/Placeholder", new[] { "Text" }));
                for (int i = 0; i < 3; i++)
                {
                    o.Add(("BattleSelector/" + side + "Data/" + i, new[] { "Text" }));
                    o.Add(("BattleSelector/" + side + "/diviText/" + i, new[] { "Text" }));
                    o.Add(("BattleSelector/" + side + "/assistSelect/" + i, new[] { "Dropdown" }));
                    o.Add(("BattleSelector/" + side + "/assistUse/" + i, new[] { "Toggle" }));
                }
            }
            return o.ToArray();
        }

        static void SelectorInspector(Func<string, GameObject> at)
        {
            var selecter = at("BattleSelector").GetComponent<BattleSystem.BattleSelecter>();
            at("BattleSelector/StartButton").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(selecter.BattleStart);
            var field = at("BattleSelector/field");
            field.GetComponent<UnityEngine.UI.Dropdown>().onValueChanged.AddListener(field.GetComponent<BattleSystem.FieldSelecter>().OnValueChanged);
            // the level added to an army: typed in, taken when the edit ends
            at("BattleSelector/addPlayerLevel").AddComponent<UnityEngine.UI.InputField>().onEndEdit.AddListener(s => selecter.OnAddPlayerLevel());
            at("BattleSelector/addEnemyLevel").AddComponent<UnityEngine.UI.InputField>().onEndEdit.AddListener(s => selecter.OnAddEnemyLevel());
            // the sliders (their ranges: the texts each value has, the dominions' list) and the encount toggle
            void Slider(string path, int max, UnityEngine.Events.UnityAction handler)
            {
                var slider = at(path).GetComponent<UnityEngine.UI.Slider>();
                slider.maxValue = max;
                slider.wholeNumbers = true;
                slider.onValueChanged.AddListener(v => handler());
            }
            Slider("BattleSelector/difficulty", 5, selecter.OnChangeDifficulty);
            Slider("BattleSelector/berserk", 9, selecter.OnChangeBerserk);
            Slider("BattleSelector/week", 5, selecter.OnChangeWeek);
            Slider("BattleSelector/time", 1, selecter.OnChangTime);
            at("BattleSelector/encount").GetComponent<UnityEngine.UI.Toggle>().onValueChanged.AddListener(b => selecter.OnChangeEncount());
            foreach (var side in new[] { "player", "enemy" })
            {
                var army = at("BattleSelector/" + side);
                var divisions = army.GetComponent<BattleSystem.DivisionSelecter>();
                divisions.side = side == "player" ? 0 : 1;
                army.GetComponent<UnityEngine.UI.Dropdown>().onValueChanged.AddListener(divisions.OnValueChanged);
                // the army's dominion (0: all) and test divisions only: the list is read anew
                Slider("BattleSelector/" + side + "/armyNumbers", 12, divisions.OnChangeArmyNumber);
                at("BattleSelector/" + side + "/testDivisionOnly").GetComponent<UnityEngine.UI.Toggle>().onValueChanged.AddListener(b => divisions.Start());
                // each division's assist: the unit chosen (player), its use allowed (enemy)
                for (int i = 0; i < 3; i++)
                {
                    int n = i;
                    at("BattleSelector/" + side + "/assistSelect/" + i).GetComponent<UnityEngine.UI.Dropdown>().onValueChanged.AddListener(v => divisions.AssistSelectValue(n));
                    at("BattleSelector/" + side + "/assistUse/" + i).GetComponent<UnityEngine.UI.Toggle>().onValueChanged.AddListener(b => divisions.AssistSelectEnemy(n));
                }
            }
        }

    }
}
