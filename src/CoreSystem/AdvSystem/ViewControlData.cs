/*
 * Defines the scenario data. ViewControlRoot holds one file's cuts, label table and asset list;
 * ViewControlData is one cut's full state; ViewControlDataLoad adds values used only while
 * building. Building copies the previous load cut through the copy constructors, removes what must
 * not carry over with clearJump and clearMove, and gathers asset names. Optimization then turns
 * the result into the smaller runtime cut. The copy constructors build new nested objects and
 * lists for each field rather than reusing the source's.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// シナリオ1ファイル分 (XmlDecoderが作り、JSONにしてバンドル scenario/ファイル名 に置く)
    /// </summary>
    public class ViewControlRoot
    {
        public string fileName = string.Empty;
        /// <summary> 読込時のイベント (";"区切り、AdvEventUserの関数) </summary>
        public string fileEvent = string.Empty;
        /// <summary> カットの数 </summary>
        public int count;
        public List<ViewControlData> cuts = new List<ViewControlData>();
        /// <summary> 使うアセット </summary>
        public List<string> assets = new List<string>();
        /// <summary> ラベル名 → カット番号 </summary>
        public Dictionary<string, int> labels = new Dictionary<string, int>();

        /// <summary>
        /// カットの数
        /// </summary>
        [JsonIgnore]
        public int Count
        {
            // Read from the cuts list and excluded from JSON, so it can differ from the serialized
            // count field.
            get { return cuts.Count; }
        }

        /// <summary>
        /// ラベルを付ける
        /// </summary>
        public void setLabel(int index, string label)
        {
            // A repeated label only logs a warning. The assignment below overwrites it, so the
            // last setLabel for a name wins.
            if (labels.ContainsKey(label))
            {
                Debug.LogWarning("ViewControlRoot.setLabel: " + fileName + " のラベル " + label + " が重複");
            }
            labels[label] = index;
        }

        /// <summary>
        /// ラベルのカット番号 (無ければ終わり = Count)
        /// </summary>
        public int seekLabelIndexD(string label)
        {
            int index;
            // A missing label logs an error and returns Count, the position just past the last
            // cut. For example, a file with 12 cuts returns 12.
            if (labels.TryGetValue(label, out index))
            {
                return index;
            }
            Debug.LogError("ViewControlRoot.seekLabelIndexD: " + fileName + " にラベル " + label + " がありません");
            return Count;
        }

        /// <summary>
        /// アセットの一覧に加える (空と重複は除く)
        /// </summary>
        public static void AddAsset(List<string> assets, string file)
        {
            // Keeps first-seen order. Null or empty names are dropped, and Contains makes each add
            // a linear scan of the list.
            if (!string.IsNullOrEmpty(file) && !assets.Contains(file))
            {
                assets.Add(file);
            }
        }
    }

    /// <summary>
    /// ADVのカット1つ (実行時に読むもの)
    /// 画像・音・ウィンドウはその時点の全状態を持つ
    /// </summary>
    public class ViewControlData
    {
        /// <summary> 1:呼び出し(戻り先を積む) 2:戻る </summary>
        public int controlCall;
        /// <summary> 表示しない制御用のカット </summary>
        public bool controlCut;
        /// <summary> シーンのタグ (";"区切り、シーンスキップ・既読) </summary>
        public string fileTag = string.Empty;
        public string subTitle = string.Empty;

        public bool window_enable;
        public ViewWindowData window = new ViewWindowData();
        public ViewEffectData effect = new ViewEffectData();
        public ViewAudioData audio = new ViewAudioData();
        public ViewAnimeData anime = new ViewAnimeData();

        public List<ViewImageData> bgimage = new List<ViewImageData>();
        public List<ViewImageData> mainimage = new List<ViewImageData>();
        public List<ViewImageData> subimage = new List<ViewImageData>();
        /// <summary> カメラの位置 </summary>
        public ViewImageData camrrapos = new ViewImageData();

        /// <summary> 選択肢のカット </summary>
        public bool select_enable;
        public List<ViewSelectData> select = new List<ViewSelectData>();

        /// <summary> カット実行前のイベント </summary>
        public ViewCallbackEventData preEvent = new ViewCallbackEventData();
        /// <summary> 移動の開始後に待つ秒数 </summary>
        public float preWait;

        public string jumpfile = string.Empty;
        public string jumplabel = string.Empty;
        /// <summary> シナリオの終わりにノードへ渡すタグ (GoNode) </summary>
        public string jumpOtption = string.Empty;

        public ViewControlData()
        {
        }

        public ViewControlData(ViewControlData d)
        {
            // A null source leaves every field at its initialized default.
            // ViewControlDataLoad(null) relies on this to start a new cut.
            if (d == null)
            {
                return;
            }
            controlCall = d.controlCall;
            controlCut = d.controlCut;
            fileTag = d.fileTag;
            subTitle = d.subTitle;
            window_enable = d.window_enable;
            window = new ViewWindowData(d.window);
            effect = new ViewEffectData(d.effect);
            audio = new ViewAudioData(d.audio);
            anime = new ViewAnimeData(d.anime);
            bgimage = CopyImages(d.bgimage);
            mainimage = CopyImages(d.mainimage);
            subimage = CopyImages(d.subimage);
            camrrapos = new ViewImageData(d.camrrapos);
            select_enable = d.select_enable;
            select = new List<ViewSelectData>();
            for (int i = 0; i < d.select.Count; i++)
            {
                select.Add(new ViewSelectData(d.select[i]));
            }
            preEvent = new ViewCallbackEventData(d.preEvent);
            preWait = d.preWait;
            jumpfile = d.jumpfile;
            jumplabel = d.jumplabel;
            jumpOtption = d.jumpOtption;
        }

        static List<ViewImageData> CopyImages(List<ViewImageData> d)
        {
            // Each image is copied into a new list, and null entries are dropped from the copy.
            List<ViewImageData> list = new List<ViewImageData>();
            for (int i = 0; i < d.Count; i++)
            {
                if (d[i] != null)
                {
                    list.Add(new ViewImageData(d[i]));
                }
            }
            return list;
        }
    }

    /// <summary>
    /// XmlDecoderが組み立てるカット (ViewControlData + 組み立て用の値)
    /// </summary>
    public class ViewControlDataLoad : ViewControlData
    {
        /// <summary> 背景の表示枠の数 (BackStageHandler) </summary>
        public const int BgSpriteMax = 8;
        /// <summary> 立ち絵・サブ画像の表示枠の数 (CharsStageHandler) </summary>
        public const int SpriteMax = 10;

        /// <summary> 3D背景 </summary>
        public ViewImageData bg3dimage = new ViewImageData();
        /// <summary> このカットに付けるラベル </summary>
        public string labelname = string.Empty;
        /// <summary> 台本の行番号 </summary>
        public int cutLine;
        /// <summary> Cut の mode </summary>
        public string cutTag = string.Empty;
        public bool followCamera;
        /// <summary>
        /// Zeroed together with preWait by clearMove.
        /// </summary>
        public float postWait;

        public ViewControlDataLoad()
        {
        }

        /// <summary>
        /// 前のカットを引き継ぐ (null なら新規)
        /// </summary>
        public ViewControlDataLoad(ViewControlDataLoad d) : base(d)
        {
            // base(d) has already copied the shared fields, or returned on null. This part copies
            // only the build-only fields.
            if (d == null)
            {
                return;
            }
            bg3dimage = new ViewImageData(d.bg3dimage);
            labelname = d.labelname;
            cutLine = d.cutLine;
            cutTag = d.cutTag;
            followCamera = d.followCamera;
            postWait = d.postWait;
        }

        /// <summary>
        /// 飛び先・イベント・ラベル・選択肢・1回だけのタグを消す
        /// </summary>
        public void clearJump()
        {
            jumpfile = string.Empty;
            jumplabel = string.Empty;
            jumpOtption = string.Empty;
            labelname = string.Empty;
            // The pre-event is replaced with a new empty object, not cleared in place.
            preEvent = new ViewCallbackEventData();
            controlCall = 0;
            select.Clear();
            // Only the "saveTagControl;" marker is removed, and Replace removes every occurrence
            // of it. Other tags in fileTag stay.
            fileTag = fileTag.Replace("saveTagControl;", string.Empty);
        }

        /// <summary>
        /// 移動と待ち時間を消す
        /// </summary>
        public void clearMove()
        {
            // Only the moveData lists are emptied, so final transforms and colors remain. With no
            // moves, MoveHandler's GetStartMove finds no start state and places each image at its
            // final state.
            ClearMove(bgimage);
            ClearMove(mainimage);
            ClearMove(subimage);
            camrrapos.moveData.Clear();
            bg3dimage.moveData.Clear();
            preWait = 0f;
            postWait = 0f;
        }

        static void ClearMove(List<ViewImageData> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    list[i].moveData.Clear();
                }
            }
        }

        /// <summary>
        /// 使うアセットを追加する
        /// </summary>
        public void GetAssets(List<string> assets)
        {
            // Only enabled list images contribute, while bg3dimage is added whether enabled or
            // not. The face image counts only when both the window and its face image are enabled.
            GetAssets(assets, bgimage);
            GetAssets(assets, mainimage);
            GetAssets(assets, subimage);
            bg3dimage.GetAssets(assets);
            if (window_enable && window.faceimage_enable)
            {
                window.face.GetAssets(assets);
            }
            audio.GetAssets(assets);
            if (effect.fix_enable)
            {
                // Mask files get a "maskimage/" prefix. An empty name maps to null, so AddAsset
                // skips it instead of adding the bare prefix.
                ViewControlRoot.AddAsset(assets, string.IsNullOrEmpty(effect.fix_image) ? null : "maskimage/" + effect.fix_image);
                ViewControlRoot.AddAsset(assets, string.IsNullOrEmpty(effect.fix_mask) ? null : "maskimage/" + effect.fix_mask);
            }
            if (effect.transfx_enabled)
            {
                ViewControlRoot.AddAsset(assets, string.IsNullOrEmpty(effect.transfx_mask) ? null : "maskimage/" + effect.transfx_mask);
            }
        }

        static void GetAssets(List<string> assets, List<ViewImageData> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null && list[i].enable)
                {
                    list[i].GetAssets(assets);
                }
            }
        }

        /// <summary>
        /// 実行時に使うカットにする
        /// 組み立て用の値と表示しない画像 (非表示・番号が表示枠の外の控え) を除く
        /// </summary>
        public ViewControlData Optimization()
        {
            // Works on a copy, so this load cut keeps its spare images for the next cut to
            // inherit. CopyImages has already dropped nulls, so the predicates never see one.
            ViewControlData d = new ViewControlData(this);
            d.bgimage.RemoveAll(a => !a.enable || a.id >= BgSpriteMax);
            // Example: an enabled main image with id 10 is removed, because only ids below
            // SpriteMax (10) have a slot. A background with id 7 stays, since it is below
            // BgSpriteMax (8).
            d.mainimage.RemoveAll(a => !a.enable || a.id >= SpriteMax);
            d.subimage.RemoveAll(a => !a.enable || a.id >= SpriteMax);
            return d;
        }
    }
}
