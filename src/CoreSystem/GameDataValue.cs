/*
 * Wraps the live save set, held in the inherited saves field, together with a separate header;
 * this is the object that the startup code passes to GameDatas. Saving writes the header and saves
 * together through BinaryLoad, but loading replaces only saves, and the header is filled through
 * SetAttach and SetAttache. Setting up and clearing flags is handed by reflection to event classes
 * when they exist, using the flag set inside saves. So saves must be assigned or loaded before
 * Start or InitializationUserFlags runs.
 */
using System;
using System.Runtime.Serialization;
using CoreSystem.RootManager;
using CoreSystem.AdvSystem;
using UnityEngine;

namespace CoreSystem
{
    [DataContract]
    public class GameDataValue : GameDatasData<GameDataSaveSet>,IGameDataValue, IGameDataSystem
    {
        [DataMember]
        private GameDataSaveSetHeader header;

        /// <summary>
        /// The header starts empty, and productName stays the empty string until SetAttach sets it.
        /// </summary>
        public GameDataValue(GameDataSaveSet o)
        {
            saves = o;
            header = new GameDataSaveSetHeader();
        }

        public void LoadData(string name)
        {
            saves = BinaryLoad.ReadToJsonSaveData(name);
        }

        /// <summary>
        /// Stamps the current game and system versions from GameDatas.Instance into the data before
        /// writing, so GameDatas.Instance must exist. The two-argument overload writes without
        /// stamping.
        /// </summary>
        public void SaveData(string name)
        {
            saves.datas.gameVersion = GameDatas.Instance.gameVersion;
            saves.datas.systemVersion = GameDatas.Instance.systemVersion;
            SaveData(name, false);
        }

        public void SaveData(string name, bool d)
        {
            BinaryLoad.WriteToJsonSaveData(header, saves, name);
        }


        public void LoadDataPf(string name)
        {
            saves = BinaryLoad.GetPlayerPrefs<GameDataSaveSet>(name, saves);
        }

        public void Start()
        {
            saves.datas.userDataSet.Start();
            InitializationUserFlags(saves.datas.userDataSet);
        }

        /// <summary>
        /// Passes the load flag straight to the user data set's OnLoaded hook.
        /// </summary>
        public void Loaded(bool load)
        {
            saves.datas.userDataSet.OnLoaded(load);
        }

        public void ClearFlags()
        {
            ClearUserFlags();
        }
        /// <summary>
        /// アタッチ情報を追加
        /// </summary>
        /// <param name="c"></param>
        public void SetAttache(object c)
        {
            header.attache = new UserSavedataAttach((UserSavedataAttach)c);
        }

        /// <summary>
        /// Sets the product name that GetSaveDataAttach later compares with
        /// Application.productName. A null sp leaves the image stored earlier in place.
        /// </summary>
        public void SetAttach(string name,object att, byte[] sp)
        {
            header.productName = name;
            header.attache = new UserSavedataAttach((UserSavedataAttach)att);
            if( sp != null)
            {
                header.image = sp;
            }
            Debug.Log("SetAttacheData =>" + header.attache);
        }

        public void SetSaveInfomationData(object at,bool pt)
        {
            saves.datas.userDataSet.SetSaveInfomationData((UserSavedataAttach)at,pt);
        }



        /// <summary>
        /// Creates an empty attach on first use, so callers never receive null.
        /// </summary>
        public object GetAttach()
        {
            header.attache = header.attache ?? new UserSavedataAttach();
            Debug.Log("get = " + header.attache);
            return header.attache;
        }

        /// <summary>
        /// バックアップ
        /// </summary>
        public void Stor()
        {
            // Serializes datas to JSON text in saves.backup; Restor turns this text back into a
            // new SaveSet.
            saves.backup = BinaryLoad.ObjectToJson(saves.datas,false);
            Debug.Log("Stor = " + saves.backup.Length);
        }

        /// <summary>
        /// バックアップから復元
        /// </summary>
        public void Restor()
        {
            Debug.Log("Restor = " + (saves.backup != null ? saves.backup.Length : 0));
            // A missing or empty backup leaves the current datas untouched.
            if (saves.backup != null && saves.backup.Length > 0)
            {
                saves.datas = BinaryLoad.JsonToObject<GameDataSaveSet.SaveSet>(saves.backup);
            }
        }


        public object GetSaveDataAttach(string filename)
        {
            GameDataSaveSetHeader sataSaveSetHeader = null;
            GameDatas.SaveLoadAttach sav = null;
            try
            {
                sataSaveSetHeader = BinaryLoad.ReadToJsonSaveHead(filename);
                // The attach is returned only when the header's product name equals this
                // application's name, or in a debug build. Otherwise the result is null, and it is
                // also null when reading throws, in which case a warning is logged.
                if (CheckSaveUnique(sataSaveSetHeader.productName) || Debug.isDebugBuild)
                {
                    sav = new GameDatas.SaveLoadAttach(
                            new UserSavedataAttach(sataSaveSetHeader.attache),
                            sataSaveSetHeader.image);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("セーブデータの破損または差異(" + filename + ")" + e);
            }
            return sav;
        }

        public object GetSaveDataAttachNew()
        {
            return new GameDatas.SaveLoadAttach(
                            new UserSavedataAttach(header.attache), header.image);
        }

        public bool CheckSaveUnique(string name)
        {
            return (name == Application.productName);
        }

        /// <summary>
        /// User側で管理するフラグの初期設定
        /// </summary>
        /// <param name="us"></param>
        public void InitializationUserFlags(UserDataSet us)
        {
            Debug.Log("InitializationUserFlags".Cyan());
            System.Type loadType = null;
            // Type.GetType with a namespace-qualified name searches the calling assembly and
            // mscorlib, and a class that is not found simply skips its step. Adv flags are set up
            // before root manager flags.
            loadType = System.Type.GetType("CoreSystem.AdvSystem.AdvEventUser");
            if (loadType != null)
            {
                AdvEventUserBase adv = System.Activator.CreateInstance(loadType) as AdvEventUserBase;
                adv.InitializationUserFlags(saves.datas.userControlDataSet.Flg, us);
            }
            loadType = System.Type.GetType("CoreSystem.RootManager.DefaultNodeEventClass");
            if (loadType != null)
            {
                RootManagerEvent rme = System.Activator.CreateInstance(loadType) as RootManagerEvent;
                rme.InitializationUserFlags(saves.datas.userControlDataSet.Flg, us);
            }
        }

        /// <summary>
        /// フラグ管理のクリア
        /// </summary>
        public void ClearUserFlags()
        {
            Debug.Log("ClearUserFlags".Cyan());
            System.Type loadType = null;
            loadType = System.Type.GetType("CoreSystem.RootManager.DefaultNodeEventClass");
            if (loadType != null)
            {
                RootManagerEvent rme = System.Activator.CreateInstance(loadType) as RootManagerEvent;
            rme.ClearUserFlags();
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the class's public SaveDataPf.
        /// </summary>
        void IGameDataSystem.SaveDataPf(string name, bool d)
        {
            SaveDataPf(name,d);
        }
    }
}
