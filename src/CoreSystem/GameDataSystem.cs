/*
 * Holds a SystemDataSet through the GameDatasData base and exposes it through IGameDataSystem,
 * whose explicit members forward to the base load and save methods. LoadDataPf reads the set
 * stored under the given PlayerPrefs name via BinaryLoad, passing the current saves as a second
 * argument. It then calls Update on the set that comes back.
 */
using UnityEngine;
using CoreSystem;
using System.Runtime.Serialization;

namespace CoreSystem
{
    /// <summary>
    /// ゲームデータ管理用継続データークラス
    /// </summary>
    [DataContract]
    public class GameDataSystem : GameDatasData<SystemDataSet>, IGameDataSystem
    {
        public GameDataSystem(SystemDataSet o)
        {
            saves = o;
        }

        /// <summary>
        /// ロードPlayerPref
        /// </summary>
        public void LoadDataPf(string name)
        {

            saves = BinaryLoad.GetPlayerPrefs<SystemDataSet>(name, saves);
            saves.Update();
        }

        void IGameDataSystem.LoadData(string pn)
        {
            LoadData(pn);
        }

        void IGameDataSystem.SaveData(string pf)
        {
            SaveData(pf);
        }

        void IGameDataSystem.SaveData(string name, bool d)
        {
            SaveData(name, d);
        }

        void IGameDataSystem.SaveDataPf(string pf, bool d)
        {
            SaveDataPf(pf, d);
        }
    }
}
