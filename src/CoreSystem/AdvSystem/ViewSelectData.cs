using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// 選択肢1つ
    /// </summary>
    public class ViewSelectData
    {
        /// <summary> 選択肢番号 (Select_n の n) </summary>
        public int id;
        public string text = string.Empty;
        public bool enable = true;
        /// <summary> 選んだときの飛び先ファイル </summary>
        public string jumpfile = string.Empty;
        /// <summary> 選んだときの飛び先ラベル </summary>
        public string jumplabel = string.Empty;

        public ViewSelectData()
        {
        }

        public ViewSelectData(ViewSelectData d)
        {
            id = d.id;
            text = d.text;
            enable = d.enable;
            jumpfile = d.jumpfile;
            jumplabel = d.jumplabel;
        }
    }

    /// <summary>
    /// カットのイベント (AdvEventUser の関数を名前で呼ぶ)
    /// </summary>
    public class ViewCallbackEventData
    {
        /// <summary> 関数名 (";"区切りで複数) </summary>
        public string func = string.Empty;
        public List<string> option = new List<string>();
        /// <summary> 戻り値で label のラベルへ飛ぶ </summary>
        public bool returnType;
        public List<string> label = new List<string>();
        /// <summary> テスト用の戻り値 (-1:使わない) </summary>
        public int testMode = -1;

        public ViewCallbackEventData()
        {
        }

        public ViewCallbackEventData(ViewCallbackEventData d)
        {
            func = d.func;
            option = new List<string>(d.option);
            returnType = d.returnType;
            label = new List<string>(d.label);
            testMode = d.testMode;
        }
    }

    /// <summary>
    /// カットのアニメーション (Animation のクリップ名)
    /// </summary>
    public class ViewAnimeData
    {
        public string camera_anime = string.Empty;
        public string bg_anime = string.Empty;
        public string sprite_anime = string.Empty;
        /// <summary> 終わりを待つアニメ (0:待たない 1:カメラ 2:背景 3:立ち絵) </summary>
        public int anime_wait;

        public ViewAnimeData()
        {
        }

        public ViewAnimeData(ViewAnimeData d)
        {
            camera_anime = d.camera_anime;
            bg_anime = d.bg_anime;
            sprite_anime = d.sprite_anime;
            anime_wait = d.anime_wait;
        }
    }
}
