/*
 * Base class of overridable lifecycle hooks with empty default bodies, plus a non-virtual reset
 * and a routine that fills in the attach info for a save slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreSystem;


[DataContract]
public class UserDataSetBase
{
    public UserDataSetBase()
    {
    }

    /// <summary>
    /// 起動処理後
    /// </summary>
    public virtual void Awake()
    {
    }

    /// <summary>
    /// ゲーム開始処理前処理
    /// </summary>
    public virtual void Start()
    {
    }



    /// <summary>
    /// AssetBundleの読み込み
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator MoundAsset()
    {
        // The default coroutine ends at once, so a caller that awaits it continues immediately.
        yield break;
    }


    /// <summary>
    /// ロード後
    /// </summary>
    public virtual void OnLoaded(bool load)
    {
    }

    /// <summary>
    /// リスタート
    /// </summary>
    public virtual void OnRestor()
    {
    }

    /// <summary>
    /// ゲーム開始
    /// </summary>
    public virtual void OnGameStart()
    {
    }


    /// <summary>
    /// ゲームデータリセット
    /// </summary>
    public virtual void OnDataReset()
    {
    }

    /// <summary>
    /// 必須のデータのみリセット
    /// </summary>
    /// <param name="b"></param>
    public void OnDataResetData(List<bool> b)
    {
        // Clears only the scenario log held by GameDataSaveSet.Instance.
        GameDataSaveSet.Instance.advDataControlUser.scenarioLog.Clear();
    }

    /// <summary>
    /// セーブ情報に書き込む内容
    /// </summary>
    /// <param name="at"></param>
    /// <param name="pt"></param>
    public virtual void SetSaveInfomationData(UserSavedataAttach at, bool pt)
    {
        System.DateTime startDate = System.DateTime.Now;
        // A '/' in a custom format is the culture's date separator, so this text can vary by
        // culture.
        at.saveTime = startDate.ToString("yyyy/MM/dd HH:mm:ss");
        // Play time is in ticks: the time since GameDatas.startPlayTimes plus the stored
        // gamePlayTimes. For example, a start at 1000 ticks, now at 5000 and a stored 200 give
        // 4200. Passing pt as true records 0 instead.
        if (pt)
        {
            at.playTime = 0;
        }
        else
        {
            at.playTime = (startDate.Ticks - GameDatas.startPlayTimes.Ticks) + GameDatas.gamePlayTimes;
        }

        var gs = GameDataSaveSet.Instance.rootManagerSaveSet;
        at.name = string.Empty;
        // The name is SaveName plus a space, followed by SaveSubName. "A" and "B" give "A B"; only
        // "A" gives "A " with its trailing space; only "B" gives "B"; neither gives the empty
        // string.
        if (!string.IsNullOrEmpty(gs.SaveName))
        {
            at.name = gs.SaveName + " ";
        }
        if (!string.IsNullOrEmpty(gs.SaveSubName))
        {
            at.name += gs.SaveSubName;
        }
    }
}
