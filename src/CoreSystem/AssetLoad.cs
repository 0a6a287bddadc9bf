/*
 * Keeps one persistent component that mounts Unity asset bundles from the streaming assets folder
 * or an HTTP URL, caches them in a static dictionary keyed by bundle name, and loads typed assets
 * out of them. Awake registers the instance and sets AssetsPath. Most static entry points forward
 * to that instance and do nothing when there is none, but UnloadDBAll and several Load overloads
 * need it to exist. Callers mount a bundle with the AssetBundleMount coroutine before Load, and
 * mark it with the unmount methods. UnloadAssetDBProcesas then sweeps the cache. ReadDataSet and
 * Resource read from Resources and do not touch the bundle cache.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using System.Linq;

namespace CoreSystem
{
    [AddComponentMenu("Core/AssetLoad")]
    public class AssetLoad : MonoBehaviour
    {
	
        /// <summary>
        /// Set in Awake to the streaming assets path; GetURI, IsAssetBundle and the mount coroutine
        /// build their paths from it.
        /// </summary>
        public static string AssetsPath;
					
	private static AssetLoad _instance = null;
	
	/// <summary>
	/// Static, so mounted bundles outlive ClearInstance and any destroyed duplicate component.
	/// </summary>
	public static Dictionary<string, AssetDBElement> assetDB = new Dictionary<string, AssetDBElement>();

	public string assetURL = string.Empty;
	public bool LoadHTTP;
	
	void Awake()
	{
            // A second AssetLoad destroys its whole GameObject and returns before it can overwrite
            // the registered instance or AssetsPath.
            if (_instance != null)
            {
                Destroy(this.gameObject);
                return;
            }

            _instance = this;
            DontDestroyOnLoad(gameObject);
            AssetsPath = GetAssetsPath();

            // Awake resets the storage mode, so SetStorageMode only takes effect when called after
            // the instance exists.
            assetURL = string.Empty;
            LoadHTTP = false;
            Debug.Log("AssetLoad.Standby".Green());

        }

        /// <summary>
        /// Drops the reference without destroying the object; the next AddAssetLoad then creates
        /// another one, while assetDB keeps its entries.
        /// </summary>
        public static void ClearInstance()
		{
			_instance = null;
		}

	void Start() 
	{
	}

	void Update(){
	}


        /// <summary>
        /// AddComponent runs Awake on the new object at once, so _instance is set when this
        /// returns.
        /// </summary>
        public static void AddAssetLoad()
         {
	            if (_instance == null)
			{
			    GameObject o = new GameObject("AssetLoad");
			    o.AddComponent<AssetLoad>();
		   } 
        }


	public static void SetStorageMode(bool b,string url)
	{
           if(_instance != null){
		_instance._SetStorageMode(b,url);
 	   }
	}

	private void _SetStorageMode(bool b,string url) 
	{
                LoadHTTP = b;
                assetURL = url;
        }


	    public string GetAssetsPath()
            {
            	string dest = Application.streamingAssetsPath;
            	return dest;
            }

	
	/// <summary>
	/// Keys are copied first because removing entries while enumerating the dictionary would throw.
	/// Each entry gets Unload(false), and it leaves the cache only when its bundle is null
	/// afterwards.
	/// </summary>
	void _UnloadAssetDBProcesas()
	{		
		var keys = new List<string>(assetDB.Keys);
		for(var i=0;i<keys.Count;i++){
			assetDB[keys[i]].Unload(false);
			if(assetDB[keys[i]].bundle == null){
				assetDB.Remove(keys[i]);
			}
		}
		Debug.Log("UnloadAssetDBProcesas = {0}".Params(assetDB.Count));
	}
	
  public static void UnloadAssetDBProcesas()
         {
           if (_instance != null)
           {
            _instance._UnloadAssetDBProcesas();
            }
	 }

        /// <summary>
        /// Only marks the entry through SetUnload; it stays in assetDB until the sweep. The flag b
        /// appears only in the log.
        /// </summary>
        public void UnloadAssetDB(string file,bool b=false) 
	{
		var v = new AssetBundleNames(file);
		if(assetDB.ContainsKey(v.bundle)) {
			assetDB[v.bundle].SetUnload();
		}
		Debug.Log("UnloadAssetDB({0}:{1}) = {2}".Params(file,b,assetDB.Count));
	}

	public void UnloadAssetDB(AssetBundleNames rv) 
	{
		if(assetDB.ContainsKey(rv.bundle)) {
			assetDB[rv.bundle].SetUnload();
		}
		Debug.Log("UnloadAssetDB({0}) = {1}".Params(rv.bundle,assetDB.Count));
	}

	
	/// <summary>
	/// Substring match on the key: pd "chara" marks both "chara_01" and "npc_chara".
	/// </summary>
	public void UnloadAssetDBContains(string pd){
		var dellist = new List<string>();
		var keys = assetDB.Keys.ToArray();
		for(var i=0;i<keys.Length;i++){
			if(keys[i].Contains(pd)){
				dellist.Add(keys[i]);
			}
		}
		for(int i=0;i<dellist.Count;i++){
			assetDB[dellist[i]].SetUnload();
		}
		Debug.Log("UnloadAssetDBContains({0}) = {1}".Params(pd,assetDB.Count));
	}
	
	/// <summary>
	/// Every entry is unloaded with true before the dictionary is emptied; iterating a copied key
	/// list allows the null assignment.
	/// </summary>
	public void UnloadAssetDBAll()
	{
		foreach(string v in new List<string>(assetDB.Keys)) {
			assetDB[v].Unload(true);
			assetDB[v] =null;
		}
		assetDB.Clear();
	}

        public static bool IsAssetDB(string pd)
	{
	   return assetDB.ContainsKey(pd);	   
	}


	public static void UnloadDBAll() 
	{ 
          	_instance.UnloadAssetDBAll();
	}

	
	/// <summary>
	/// ReadDataSet&lt;Foo&gt;() reads the Resources text asset "dataset/Foo".
	/// </summary>
	public static T ReadDataSet<T>() where T : class
	{
	   return ReadDataSet<T>("dataset/"+typeof(T).Name);
	}

	/// <summary>
	/// Returns null and logs an error when the text asset is missing or the conversion yields null.
	/// </summary>
	public static T ReadDataSet<T>(string name) where T : class
	{
	   Debug.Log("ReadDataSet("+typeof(T)+")= "+name);
	   T o=null;
	   
	   TextAsset ta = Resources.Load<TextAsset>(name);
              if (ta != null)
              {
                  o =  BinaryLoad.JsonToObject<T>(ta.text);
	      }
	      
	      if(o == null) {
	       	Debug.LogError("ReadDataSet.生成失敗= "+name);
	      }
	      
              return o;
        }

        public string GetURI(string file)
        {
        	string dest = string.Empty;
	        string root = AssetsPath;
                if (LoadHTTP)
                {
                    if (!string.IsNullOrEmpty(assetURL))
                    {
                        dest = assetURL + "/" + file;
                    }
                    else
                    {
                        dest = root + "/" + file;
                    }
                }
                else if (root.Contains("://") || root.Contains(":///"))
                {
                    dest = root+"/"+file;
                }
                else
                {
                    dest = "file:///"+root+"/"+file;
                }
                return dest;
	}



	/// <summary>
	/// "ui/icons:sword" loads every T under "ui/icons" and returns the first one named "sword", or
	/// null. Any text after a second colon is ignored.
	/// </summary>
	public static T Resource<T>(string fn) where T : UnityEngine.Object
	{
		if (fn.Contains (":")) {
			var fns = fn.Split (':');
			var sprites = Resources.LoadAll<T>(fns[0]);
			return System.Array.Find<T>(sprites, (sprite) => sprite.name.Equals(fns[1]));
		}
		return Resources.Load<T>(fn);
	}



        /// <summary>
        /// Yields the instance coroutine so a caller running this through StartCoroutine waits
        /// until the bundle is cached.
        /// </summary>
        public static IEnumerator AssetBundleMount(string file)
        {
                AssetBundleNames callback = new AssetBundleNames(file);
                if (_instance != null) {
	             yield return _instance.AssetLoadeStreamingAssets(callback, false);
                }
  	}

        /// <summary>
        /// True when the bundle is already cached or its file exists under AssetsPath; false
        /// whenever no instance exists.
        /// </summary>
        public static bool IsAssetBundle(string file) {
		bool b = false;
		AssetBundleNames callback = new AssetBundleNames(file);
		if(_instance != null) {
		if(!assetDB.ContainsKey(callback.bundle)) {
		   string uri = AssetsPath+"/"+callback.bundle;
                   callback.message="IsAssetBundle.check("+uri+") = ";
		           if(File.Exists(uri)){
		      		 b = true;
		   	  }
		}else {
		  b = true;
		}
		}
                callback.message+=b;
		return b;
	}


	/// <summary>
	/// Marks the bundle for unload; it does nothing without an instance.
	/// </summary>
	public static void AssetBundleUnMount(string pd,bool b=false) 
	{
	   if(_instance != null) {
		_instance.UnloadAssetDB(pd,false);
	   }
	}

	public static void AssetBundleUnMountContains(string pd) 
	{
	   if(_instance != null) {
		_instance.UnloadAssetDBContains(pd);
	   }
	}

	
	public IEnumerator AssetLoadeStreamingAssets(AssetBundleNames callback,bool ch) 
	{
	      string localPath = AssetsPath;
	      string serverPath = GetURI(callback.bundle);
	      string uri = string.Empty;
                
      if (!LoadHTTP && localPath.StartsWith("file:")){
                    if (callback.fileName.Contains(":")){
                    	uri = localPath + "/" + callback.outPath + callback.fileName;	
                    } else{
                    	uri = serverPath;
                   	uri = uri.Replace("file:///", "file://");
                   }
                    Debug.Log("LocalFetchAB.UnityWebRequest = " + uri);
                    using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.GetAssetBundle(uri))
                    {
                        yield return www.SendWebRequest();
                        if (www.error != null)
                        {
                            ch=true;
                            Debug.LogError("UnityWebRequest.error = " + www.error);
                        }
                        else
                        {
                            // An existing entry is fully unloaded and removed first, so remounting
                            // replaces it instead of making Add throw on a duplicate key.
                            if(assetDB.ContainsKey(callback.bundle)){
                            	assetDB[callback.bundle].Unload(true);
                            	assetDB[callback.bundle]=null;
                            	assetDB.Remove(callback.bundle);
                            }
                            AssetDBElement elm = new AssetDBElement(callback.bundle);
                            elm.bundle = UnityEngine.Networking.DownloadHandlerAssetBundle.GetContent(www);
                            assetDB.Add(callback.bundle, elm);
                        }
                    }
             } else{
                     uri = serverPath;
                     Debug.Log("ServerFetchAB.WWW = " + uri);
                    using (WWW www = WWW.LoadFromCacheOrDownload(uri, 0))
                    {
                        yield return www;
                        if (www.error != null)
                        {
                            ch=true;
                        }
                        else
                        { 
                            if(assetDB.ContainsKey(callback.bundle)){
                            	assetDB[callback.bundle].Unload(true);
                            	assetDB[callback.bundle]=null;
                            	assetDB.Remove(callback.bundle);
                            }
                            AssetDBElement elm = new AssetDBElement(callback.bundle);
                            elm.bundle=www.assetBundle;
                            assetDB.Add(callback.bundle,elm);
                        }
                    }
                }
	}

        /// <summary>
        /// Loads the asset, then marks its bundle for unload in the same call.
        /// </summary>
        public static T LoadToUnMount<T>(string fn) where T : UnityEngine.Object
        {
            T o = default(T);
            if (_instance != null) {
                 AssetBundleNames rv = new AssetBundleNames(fn);
	         o =  _instance.LoadAsset<T>(rv);
	         _instance.UnloadAssetDB(rv);
	    }
	    return o;
	}

        public static T Load<T>(string fn) where T : UnityEngine.Object
        {
            T o = default(T);
            if (_instance != null) {
                 AssetBundleNames rv = new AssetBundleNames(fn);
	         o =  _instance.LoadAsset<T>(rv);
	    }
	    return o;
	}


        /// <summary>
        /// Unlike the single-name overload, this dereferences _instance without a check, so an
        /// instance must exist.
        /// </summary>
        public static T Load<T>(string bu, string fn) where T : UnityEngine.Object
        {
            AssetBundleNames rv = new AssetBundleNames(bu, fn);
            return _instance.LoadAsset<T>(rv);
        }

	public static T Load<T>(string bu, string fn, string sb) where T : UnityEngine.Object
	{
	   AssetBundleNames rv = new AssetBundleNames(bu,fn,sb);
	   return _instance.LoadAsset<T>(rv);
	}
	
	public static T Load<T>(AssetBundleNames rv) where T : UnityEngine.Object
	{
	   return _instance.LoadAsset<T>(rv);
	}
	
	/// <summary>
	/// With a sub name set, it loads every sub-asset of rv.file and takes the first whose name
	/// equals sub. Otherwise it loads rv.file directly. An unmounted bundle yields null and a log
	/// line. Any exception, such as a cached entry whose bundle is null, is swallowed and returns
	/// null.
	/// </summary>
	public T LoadAsset<T>(AssetBundleNames rv) where T : UnityEngine.Object
	{
	  T ot=null;
	  
	try
	{
	  if(assetDB.ContainsKey(rv.bundle)) {
              if(!string.IsNullOrEmpty(rv.sub)) {
		T[] o = assetDB[rv.bundle].bundle.LoadAssetWithSubAssets<T>(rv.file);
		for(int i=0;i<o.Length;i++){		
			if(o[i].name == rv.sub){			
				ot = o[i];
				break;
			}
		}
              }else {
		   ot = assetDB[rv.bundle].bundle.LoadAsset<T>(rv.file);
	      }
	  }

          if(ot ==null)
          {
            Debug.Log("LoadAsset.LoadAsset.error = {0}@{1}:{2}".Params(rv.bundle,rv.file,rv.sub).Red());
          }

	}catch(System.Exception){
	}
	  return ot;
	}
	
	/// <summary>
	/// An empty path clears the sprite. Otherwise the sprite is loaded only when the Image has none
	/// or when the Image object's own name differs from rv.file.
	/// </summary>
	public static void UpdateImage(Image sp,string ff)
	{
	    AssetBundleNames rv = new AssetBundleNames(ff);
	    if(ff == string.Empty){
	       sp.sprite = null;
	    } else if(sp.sprite == null || sp.name != rv.file) {
	       sp.sprite = Load<Sprite>(rv);
	    }
	}

    }
}
