/*
 * Builds voice asset names for a division leader on the map from an id plus a kind. Map and win
 * voices are split into three loyalty steps, while the lose voice has none. A name is returned
 * only when its asset bundle exists under voiceaudio/, and an empty string otherwise.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;

namespace FunctionSets
{
    /// <summary>
    /// マップ上の師団長のボイス
    /// ボイスは voiceaudio/ の "{ユニットID}_{種類}{忠誠の段階}" (種類 map:編成 win:制圧 lose:敗北、lose は段階なし)
    /// アセットバンドルの無いユニットはボイス無し (空文字を返す)
    /// </summary>
    public class MapVoiceplayFunction : FunctionSetBase
    {
        const string VOICE_PATH = "voiceaudio/";
        /// <summary> 忠誠の段階数 </summary>
        const int LOYALTY_STEPS = 3;

        public MapVoiceplayFunction() { }

        /// <summary>
        /// 師団リストの先頭の師団長 (いなければ null)
        /// </summary>
        public UnitData GetDivisionLeader(List<DivisionData> dl)
        {
            if (dl == null) return null;
            for (int i = 0; i < dl.Count; i++)
            {
                // Null divisions and divisions without a leader are skipped, and the first leader
                // found is returned.
                UnitData ud = dl[i] != null ? dl[i].GetLeaderUnit() : null;
                if (ud != null) return ud;
            }
            return null;
        }

        /// <summary>
        /// 編成時のボイス
        /// </summary>
        public string GetMapVoice(string id, int loyalty)
        {
            return GetVoice(id, "map" + GetLoyaltyStep(loyalty));
        }

        /// <summary>
        /// 拠点制圧時のボイス
        /// </summary>
        public string GetWinVoice(string id, int loyalty)
        {
            return GetVoice(id, "win" + GetLoyaltyStep(loyalty));
        }

        /// <summary>
        /// 敗北時のボイス
        /// </summary>
        public string GetLoseVoice(string id)
        {
            return GetVoice(id, "lose");
        }

        int GetLoyaltyStep(int loyalty)
        {
            // Splits 0 to the maximum loyalty into three bands: loyalty 0 gives step 0, and the
            // maximum M gives 3M/(M+1), which is 2 whenever M is at least 2. Values outside the
            // range are clamped to 0..2.
            int n = loyalty * LOYALTY_STEPS / (DataSetDef.MAX_UNITDATA_LOYALTY + 1);
            return n < 0 ? 0 : n >= LOYALTY_STEPS ? LOYALTY_STEPS - 1 : n;
        }

        string GetVoice(string id, string kind)
        {
            if (id.IsEmpty()) return string.Empty;
            string vn = id + "_" + kind;
            // The existence check uses the voiceaudio/ path, but the returned name is bare, for
            // example "id_map1".
            return AssetLoad.IsAssetBundle(VOICE_PATH + vn) ? vn : string.Empty;
        }
    }
}
