/*
 * Builds a catalog of debug events by reflecting over the methods declared on DebugFunctionSet
 * that carry DebugEventSetAttribute. Each method name is stored with its memo in a dictionary and,
 * in discovery order, in a list, so an index from the UI resolves to a name and then to a
 * reflective call on the DebugFunctionSet instance made in the constructor. It also copies a bool
 * array into GameDatas.debugSwitch. FuctionCall<T> scans the MonoBehaviours on loaded active
 * GameObjects and invokes every declared instance method tagged with T. DebugEventSetAttribute
 * carries the memo text and DebugEventCallAttribute carries nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CoreSystem;
using UnityEngine;

namespace CoreSystem.DebugMonitor
{

    /// <summary>
    /// メソッドが実装されたクラス
    /// </summary>
    public class DebugMonitorFunction
    {
        /// <summary>
        /// Target instance for EventCall; created with a back-reference to this monitor.
        /// </summary>
        DebugFunctionSet dat;
        /// <summary>
        /// Method name to memo text, filled by AddEventList; a name can only be added once.
        /// </summary>
        Dictionary<string, string> _eventlist = new Dictionary<string, string>();
        /// <summary>
        /// Method names in registration order, so position i in the UI maps to one method name.
        /// </summary>
        List<string> _eventName = new List<string>();

        public DebugMonitorFunction()
        {
            // dat must exist before any EventCall; AddEventList reads only the type, so the two
            // steps could run in either order.
            dat = new DebugFunctionSet(this);
            AddEventList();
        }

        /// <summary>
        /// イベントリストをDictonary返します
        /// </summary>
        public Dictionary<string, string>.KeyCollection GetEventKeys()
        {
            return _eventlist.Keys;
        }

        public List<string> GetEventKeysList()
        {
            // Returns a new list, so a caller's edits never change the catalog.
            return new List<string>(_eventlist.Keys);
        }

        public void SetEventMemo(string k, string m)
        {
            // The indexer overwrites an existing memo or adds a new key; a key added here is
            // absent from _eventName and cannot be reached by index.
            _eventlist[k] = m;
        }

        public string GetEventMemo(string k)
        {
            // An unknown name throws KeyNotFoundException.
            return _eventlist[k];
        }

        /// <summary>
        /// Returns the method name at index i, not its memo; an i at or past Count gives an empty
        /// string, and a negative i throws.
        /// </summary>
        public string GetEventMemo(int i)
        {
            string rtn = string.Empty;
            if (i < _eventName.Count)
            {
                rtn = _eventName[i];
            }
            return rtn;
        }

        public List<string> GetEventMemo()
        {
            return new List<string>(_eventlist.Values);
        }


        /// <summary>
        /// イベント名から、イベント呼び出し
        /// </summary>
        public void EventCall(int i)
        {
            // No bounds check: the index must be below the number of registered events.
            EventCall(_eventName[i]);
        }

        public void EventCall(string n)
        {
            Type I = dat.GetType(); // 型情報取得
            // GetMethod(string) matches only public methods, so a non-public tagged method gives
            // null here and Invoke then throws NullReferenceException; overloads sharing the name
            // throw AmbiguousMatchException.
            MethodInfo info = I.GetMethod(n); // Methodを取得
            // A null argument array means the method must take no parameters.
            info.Invoke(dat, null); // 呼び出し。
        }

        /// <summary>
        /// デバッグイベントセットの属性がついている
        /// メソッドをリストに登録
        /// </summary>
        public void AddEventList()
        {
            // DeclaredOnly skips inherited members; fields and properties are returned too, but
            // the attribute can only sit on methods.
            MemberInfo[] infolist = typeof(DebugFunctionSet).GetMembers(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance);
            // Cleared first so calling this again rebuilds the catalog instead of throwing on
            // duplicate keys.
            _eventlist.Clear();
            _eventName.Clear();
            foreach (MemberInfo info in infolist)
            {
                object[] attrs = info.GetCustomAttributes(typeof(DebugEventSetAttribute), false);
                // The attribute allows one use per method, so this inner loop adds each tagged
                // method once; two tagged overloads with one name make Add throw.
                foreach (DebugEventSetAttribute a in attrs)
                {
                    _eventlist.Add(info.Name, a.Memo);
                    _eventName.Add(info.Name);
                }
            }
        }

        /// <summary>
        /// デバッグスイッチの初期化。
        /// </summary>
        public void SetSwitchInit(bool[] b)
        {
            // b must hold at least GameDatas.debugSwitch.Length items, or this throws
            // IndexOutOfRangeException; extra items are ignored.
            for (var i = 0; i < GameDatas.debugSwitch.Length; i++)
            {
                GameDatas.debugSwitch[i] = b[i];
            }
        }


        /// <summary>
        /// デバック属性を実換装したクラスのメソッドをCallします。
        /// </summary>
        public void FuctionCall<T>()
        {
            // Walks every loaded active GameObject, so the cost grows with scene size; inactive
            // objects are not found.
            var objs = UnityEngine.Object.FindObjectsOfType<GameObject>();
            foreach (var obj in objs)
            {
                // コンポーネントを全て取り出す
                // GetComponentsメソッドでは目的の型が取り出せないので
                var components = obj.GetComponents<MonoBehaviour>();

                // DeclaredOnly limits the search to methods written on the component's own class,
                // not its base classes.
                foreach (var component in components)
                {
                    // 取り出したメソッドをまた全て取り出し
                    MethodInfo[] infoList = component.GetType().GetMethods(BindingFlags.Public
                            | BindingFlags.NonPublic
                            | BindingFlags.Instance
                            | BindingFlags.DeclaredOnly);

                    // メソッドリストをループで回して一つずつ属性を取得します
                    foreach (var infom in infoList)
                    {
                        // GetCustomAttributesで目的の属性を取得できます
                        var attrs = infom.GetCustomAttributes(typeof(T), false);
                        // Invokes once for each matching attribute instance, with no arguments, so
                        // tagged methods must be parameterless.
                        foreach (T a in attrs)
                        {
                            //呼び出し
                            infom.Invoke(component, null);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// デバック用の属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DebugEventSetAttribute : System.Attribute
    {
        // コンストラクタ
        public DebugEventSetAttribute(string tp)
        {
            Memo = tp;
        }

        // プロパティ
        public string Memo { get; private set; }
    }

    /// <summary>
    /// デバック用の呼ばせる属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DebugEventCallAttribute : System.Attribute
    {
        public DebugEventCallAttribute()
        {

        }
    }
}
