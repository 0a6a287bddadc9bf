/*
 * Data-contract root of the save data. It holds one SaveSet with the user, control, route-manager
 * and adventure sections, plus system and game version strings and a separate backup string. A
 * static instance gives shared access. Constructing any GameDataSaveSet replaces that instance, so
 * Instance reads the most recently constructed object, and returns null until one exists or
 * GetInstance creates one.
 */
using UnityEngine;
using CoreSystem;
using System.Runtime.Serialization;
using CoreSystem.RootManager;
using CoreSystem.AdvSystem;

namespace CoreSystem
{
    /// <summary>
    /// セーブデーターＪｓｏｎファイルデーター
    /// </summary>
    [DataContract]
    public class GameDataSaveSet
    {
        [IgnoreDataMember]
        private static GameDataSaveSet _instance = null;

        /// <summary>
        /// The constructor fills every section, so a fresh save has no null parts and empty version
        /// strings.
        /// </summary>
        [DataContract]
        public class SaveSet
        {
            [DataMember]
            public UserDataSet userDataSet;

            [DataMember]
            public UserControlDataSet userControlDataSet;

            [DataMember]
            public  RootManagerSaveSet rootManagerSaveSet;

            [DataMember]
            public AdvDataControlUser advDataControlUser;

            [DataMember]
            public string systemVersion;

            [DataMember]
            public string gameVersion;

            public SaveSet()
            {
                rootManagerSaveSet = new RootManagerSaveSet();
                advDataControlUser = new AdvDataControlUser();
                userDataSet = new UserDataSet();
                userControlDataSet = new UserControlDataSet();
                systemVersion = string.Empty;
                gameVersion = string.Empty;
            }
        }

        [DataMember]
        public SaveSet datas;

        [DataMember]
        public string backup;

        public GameDataSaveSet()
        {
            _instance = this;
            datas = new SaveSet();
        }
        /// <summary>
        /// Creates the shared object on first use; afterwards it returns whichever object was
        /// constructed last.
        /// </summary>
        public static GameDataSaveSet GetInstance()
        {
            if (_instance == null)
            {
                _instance = new GameDataSaveSet();
            }
            return _instance;
        }

        /// <summary>
        /// 静的なインスタンス
        /// </summary>
        [IgnoreDataMember]
        public static SaveSet Instance
        {
            get
            {
                return _instance != null ? _instance.datas : null;
            }
        }
    }
}
