namespace CoreSystem
{
    /// <summary>
    /// コア:ゲーム全体で共通のデータ (GameDatas.sflg)
    /// </summary>
    public interface IGameDataSystem
    {
        /// <summary>
        /// Each load and save has a plain form and a Pf form. Both take the same name, so callers
        /// must pick the storage they mean.
        /// </summary>
        void LoadData(string name);

        void LoadDataPf(string name);

        void SaveData(string name);

        /// <summary>
        /// This overload adds the flag d. The single-argument overload carries no such flag.
        /// </summary>
        void SaveData(string name, bool d);

        void SaveDataPf(string name, bool d);
    }

    /// <summary>
    /// コア:ユーザーのセーブデータ (GameDatas.flg)
    /// </summary>
    public interface IGameDataValue
    {
        void LoadData(string name);

        void SaveData(string name);

        /// <summary>
        /// 新規開始
        /// </summary>
        void Start();

        /// <summary>
        /// ロード後 (load=ファイルからのロード)
        /// </summary>
        void Loaded(bool load);

        void ClearFlags();

        /// <summary>
        /// セーブ時の情報
        /// </summary>
        void SetSaveInfomationData(object at, bool pt);

        /// <summary>
        /// An attachment is stored with a name, an object and a raw byte array. GetAttach returns
        /// only the object.
        /// </summary>
        void SetAttach(string name, object att, byte[] sp);

        object GetAttach();

        /// <summary>
        /// ファイルのヘッダーの情報 (GameDatas.SaveLoadAttach)
        /// </summary>
        object GetSaveDataAttach(string filename);

        /// <summary>
        /// Returns the header for a new save, whereas GetSaveDataAttach reads it from an existing
        /// file.
        /// </summary>
        object GetSaveDataAttachNew();

        /// <summary>
        /// バックアップ
        /// </summary>
        void Stor();

        /// <summary>
        /// バックアップから復元
        /// </summary>
        void Restor();
    }
}
