/*
 * Drives game boot from a scene component. Awake adds the asset loader and sound manager and sets
 * logging; Start locks the screen to portrait and launches the Startup coroutine. When _start is
 * set, Startup fades the logo in, creates GameDatas if needed, and runs the user data set's Awake,
 * asset mounting and init steps in a fixed order. It then keeps the logo up for at least
 * _logoTime, and finally starts either the RootManager (with node data, an event class and every
 * attribute-marked action class) or the modal control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using DG.Tweening;
using CoreSystem.SoundManager;
using CoreSystem.RootManager;


namespace CoreSystem
{
    /// <summary>
    /// The negative execution order makes this Awake and Start run before components at the default
    /// order of zero.
    /// </summary>
    [DefaultExecutionOrder(-50)]
    [AddComponentMenu("Core/GameStarter")]
    public class GameStarter : CoreMonoBehaviour
    {
        [SerializeField,SetComponent("this")]
        CoreModalControl _modal = null;
        [SerializeField]
        RootManager.RootManager _root = null;
        [SerializeField]
        bool _start = false;
        [SerializeField]
        bool _NetworkMode = false;
        [SerializeField]
        float _logoTime;
        [SerializeField]
        Image _logoImage = null;
        [SerializeField]
        string _Url = string.Empty;
        [SerializeField]
        bool _LoadScreen = true;

        void OnDisable()
        {
        }

        void OnDestroy()
        {
        }

        void Awake()
        {
            Debug.Log("GameStarter.Awake".Magenta());
            FullScreenSet.Check();
            if (_logoImage != null)
            {
                _logoImage.color = new Color(1f, 1f, 1f, 0f);
            }

            AssetLoad.AddAssetLoad();
            CoreSystem.SoundManager.SoundManager5.AddSoundManager();
            if (_start == true)
            {
                // Logging stays on only in a debug build with the load screen option enabled. With
                // _start off, the logger setting is left as it is.
                if (_LoadScreen == true && Debug.isDebugBuild == true)
                {
                    LoadScreen.AddLoadScreen();
                    Debug.logger.logEnabled = true;
                }
                else
                {
                    Debug.logger.logEnabled = false;
                }
            }
        }

        void Start ()
        {
            // Only upright portrait is allowed, and AutoRotation then rotates only among the
            // allowed orientations.
            Screen.autorotateToPortrait = true;
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.orientation = ScreenOrientation.AutoRotation;
            AssetLoad.UnloadAssetDBProcesas();
            StartCoroutine(Startup());
        }

        /// <summary>
        /// ゲーム起動処理
        /// </summary>
        /// <returns></returns>
        IEnumerator Startup()
        {
            Debug.Log("GameStarter.Start".Magenta());
            float starttime = 0f;
            if (_start == true)
            {
                if (_logoImage != null)
                {
                    yield return _logoImage.DOFade(1, 1f).SetEase(Ease.Linear).WaitForCompletion();
                    // Records the time the logo became fully visible; it stays 0 when _start is
                    // false or no logo is set.
                    starttime = Time.time;
                }
                // Creation is skipped when GameDatas already exists, so existing data is kept.
                if (GameDatas.Instance == null)
                {
                    Debug.Log("GameStarter.GameDatas.Instance".Cyan());
                    GameDatas.GetInstance(new GameDataSystem(new SystemDataSet()), new GameDataValue(GameDataSaveSet.GetInstance()));
                }
                Debug.Log("GameDatas.userDataSet.Awake".Cyan());
                GameDataSaveSet.GetInstance().datas.userDataSet.Awake();
                GameDatas.Instance.GameDatasInit();
                yield return new WaitWhile(() => !Caching.ready);
                Debug.Log("GameStarter.Caching.ready= " + Caching.ready);

                // The storage mode from _NetworkMode and _Url is set after Unity's cache is ready
                // and before the user assets are mounted.
                AssetLoad.SetStorageMode(_NetworkMode, _Url);
                Debug.Log("GameDatas.userDataSet.MoundAsset".Cyan());
                yield return GameDataSaveSet.GetInstance().datas.userDataSet.MoundAsset();
                Debug.Log("GameDatas.userDataSet.Start".Cyan());
                GameDatas.Instance.ProcessInit();
                Debug.Log("GameDatas.Ready".Magenta());
            }


            //ロゴ表示時間が短い場合まで待つ
            if (_logoImage != null)
            {
                // Example: with _logoTime 3 and the logo fully shown at time 10, this waits until
                // time 13 even if setup finished sooner, then fades out over one second. If setup
                // took longer than that, there is no extra wait.
                yield return new WaitWhile(() => (Time.time - starttime) < _logoTime);
                yield return _logoImage.DOFade(0, 1f).SetEase(Ease.Linear).WaitForCompletion();
            }


            if (_root != null)
            {
                Debug.Log("RootManager.Load");
                string s = "nodedatas";
                RootManagerDatas rowdata = RootManager.RootManager.Instance.ReadData(s);
                Debug.Log("RootManager.Start".Magenta());
                System.Type loadType = null;
                // Uses the game's DefaultNodeEventClass when it exists, and otherwise the base
                // RootManagerEvent.
                loadType = System.Type.GetType("CoreSystem.RootManager.DefaultNodeEventClass");
                RootManagerEvent rmev = null;
                if (loadType != null)
                {
                    rmev = System.Activator.CreateInstance(loadType) as RootManagerEvent;
                }
                else
                {
                    rmev = new RootManagerEvent();
                }
                _root.StartRootManager(rowdata, rmev, new DefaultRootClass(), SetClassData());
            }
            else
            {
                CoreModalControl.Instance.StartModal();
            }
            yield break;
        }

        private void Update()
        {
        }


        /// <summary>
        /// 各アクションクラスを登録
        /// </summary>
        public HashSet<EventClassBase> SetClassData()
        {
            HashSet<EventClassBase> clds = new HashSet<EventClassBase>();
            // Scans every type in every loaded assembly, inherited attributes included. Each
            // marked type needs a parameterless constructor and must be an EventClassBase, or
            // CreateInstance or the cast throws.
            foreach (Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    if (type.GetCustomAttributes(typeof(RootManagerEventAttribute), true).Length > 0)
                    {
                        clds.Add((EventClassBase)System.Activator.CreateInstance(type));
                    }
                }
            }
            Debug.Log("SetClassData= " + clds.Count);
            return clds;
        }

        /// <summary>
        /// Returns every MonoBehaviour found by FindObjectsOfType, which searches active objects,
        /// that can be cast to T, in the order Unity returns them.
        /// </summary>
        public T[] FindObjectOfInterfaces<T>() where T : class
        {
            List<T> resultItems = new List<T>();

            MonoBehaviour[] monoBehaviours = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();

            for (int i = 0; i < monoBehaviours.Length; i++)
            {
                // ジェネリック型に型変換を実施する
                // 変換できない場合は変換結果にnullが帰る
                T resultItem = monoBehaviours[i] as T;
                if (resultItem != null)
                {
                    // 結果リストに追加する
                    resultItems.Add(resultItem);
                }
            }

            return resultItems.ToArray();
        }
    }

}
