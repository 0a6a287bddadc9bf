/*
 * Persists game data either as files under the user's Documents folder or as PlayerPrefs strings,
 * switched by the static PlayerPrefsMode flag that the path builders, readers and writers consult.
 * A save slot is stored as one record: a four-byte header length, the BinaryFormatter-serialized
 * header, then Deflate-compressed UTF-8 JSON of the body. In PlayerPrefs mode the whole record is
 * Base64-encoded into a single string. The readers undo these steps, and the header reader accepts
 * only a fixed set of types through SaveHeadBinder. Further helpers handle plain JSON files,
 * indented dumps, compressed PlayerPrefs objects, DES text and byte encryption, and MD5 hashing.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Newtonsoft.Json;
using Ionic.Zlib;

namespace CoreSystem
{
    public class BinaryLoad
    {
        static public bool IsDecrypt = false;
         // key セーブ、ロードの準備
        static string IV = "ixtebex";
        /// <summary>
        /// Set this before building any paths, because GetSavePath fixes the mode into the string
        /// it returns, and a path built in one mode means nothing in the other.
        /// </summary>
        public static bool PlayerPrefsMode = false;
        /// <summary>
        /// Key prefix used both by GetSavePath in PlayerPrefs mode and by
        /// SetPlayerPrefs/GetPlayerPrefs, so both kinds of key share one prefix and can collide on
        /// equal names.
        /// </summary>
        public static string PlayerPrefsToken = "garvazo_vbl_";
        
	/// <summary>
	/// Folder named GameResource beside the data folder, one directory above Application.dataPath.
	/// </summary>
	public static string GameResourcePath
	{
		get
		{
			// 親ディレクトリを取得
			return Path.GetDirectoryName(Application.dataPath) + "/GameResource";
		}
	}

	public static string StreamingBundlesPath
	{
		get
		{
			return Application.dataPath + "/StreamingBundles";
		}
	}

	public static string ResourcesPath
	{
		get
		{
			return Application.dataPath + "/Resources";
		}
	}

	/// <summary>
	/// Maps to Unity's StreamingAssets location, not to a folder under dataPath.
	/// </summary>
	public static string DataRoot
	{
		get
		{
			return Application.streamingAssetsPath;
		}
	}
	
	/// <summary>
	/// Returns the same string as StreamingBundlesPath.
	/// </summary>
	public static string StreamingBundles
	{
	    get
	    {
		return Application.dataPath + "/StreamingBundles";
	    }
	}	
        //----セーブデータ削除
        public static void DeleteSaveUser(int n)
        {
        	// In PlayerPrefs mode this value is a key made of the token and the slot file name, so
        	// the same string serves as either key or file path.
        	string file = GetSaveUserPath(n);
                if (PlayerPrefsMode){
                      PlayerPrefs.DeleteKey(file);
                }
                else
                {
                    // A slot with no file is skipped silently.
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                Debug.Log("DeleteSaveUser = " + file);
        }


        /// <summary>
        /// The slot number fills the {0} placeholder in the file name, and GetSavePath then decides
        /// between a full file path and a PlayerPrefs key.
        /// </summary>
        public static string GetSaveUserPath(int na)
        {
            return GetSavePath("userdata{0}.dat".Params(na));
        }

        //---各書き込みフォルダのパスを取得
        public static string GetSavePath()
        {
        	// With an empty name, file mode returns only the SaveDatas folder and PlayerPrefs mode
        	// returns the bare token.
        	return GetSavePath(string.Empty);
	}

	public static string GetSavePath(string fn)
        {
            string path = string.Empty;
              // The Documents-based folder is computed on every call, but PlayerPrefs mode
              // discards it and returns the token plus the name.
              path = Environment.GetFolderPath (System.Environment.SpecialFolder.MyDocuments) + "/" + Application.companyName + "/" + Application.productName + "/SaveDatas";
            if (PlayerPrefsMode)
            {
                path = PlayerPrefsToken + fn;
            }
            else
            {
                // A null or empty name leaves the folder path unchanged, which CreateSaveDirectory
                // relies on to get the folder itself.
                if (!string.IsNullOrEmpty(fn))
                {
                    path = path + "/" + fn;
                }
            }
            return path;
        }

        //---セーブフォルダがなければ作る
        public static void CreateSaveDirectory()
        {
            // PlayerPrefs mode needs no folder; in file mode call this before any write, since
            // File.WriteAllBytes does not create missing directories.
            if (PlayerPrefsMode == false)
            {
                if (!Directory.Exists(GetSavePath()))
                {
                    Directory.CreateDirectory(GetSavePath());
                }
            }
        }


        //--ファイルがあるか確認
        public static bool CheckData(string name)
        {
            Debug.Log("CheckData = {0}".Params(name));

            // The argument must already be a full path or key, for example from GetSaveUserPath,
            // because no base folder is added here.
            if (PlayerPrefsMode)
            {
                return PlayerPrefs.HasKey(name);
            }
            else
            {
                return File.Exists(name);
            }
        }

        //--Jsonデータをファイル書き込み
       public static void WriteToJsonSaveData(GameDataSaveSetHeader head,GameDataSaveSet obj, string path)
        {
            // The header goes through BinaryFormatter and the body through JSON, so
            // ReadToJsonSaveHead can list slots without inflating any body.
            byte[] byte_head = ObjectToBinary(head);
            // An int gives a 4-byte prefix in machine byte order, and the readers decode it the
            // same way.
            byte[] byte_len = BitConverter.GetBytes(byte_head.Length);
            string json = JsonConvert.SerializeObject(obj);
            // The body is raw Deflate output with no Base64 step, whatever the helper's name says.
            byte[] byte_data = Base64FromStringCompByte(Encoding.UTF8.GetBytes(json));
	
	    // Example layout: a 300-byte header and a 1200-byte body make a 1504-byte record, with the
	    // header at offset 4 and the body at offset 304.
	    var all = new Byte[byte_len.Length+byte_head.Length+byte_data.Length];
		Buffer.BlockCopy(byte_len,0,all,0,4);
		Buffer.BlockCopy(byte_head,0,all,byte_len.Length,byte_head.Length);
		Buffer.BlockCopy(byte_data,0,all,byte_len.Length+byte_head.Length,byte_data.Length);

            if(PlayerPrefsMode){
            	// PlayerPrefs stores only strings, so the binary record is Base64-encoded; the
            	// line breaks do no harm because FromBase64String skips whitespace.
            	var enc = Convert.ToBase64String(all, Base64FormattingOptions.InsertLineBreaks);
                PlayerPrefs.SetString(path, enc);
                // Save writes PlayerPrefs out immediately instead of waiting for the application
                // to quit.
                PlayerPrefs.Save();
                Debug.Log("WriteToJsonSave.PlayerPrefs = " + path);
            } else {
                File.WriteAllBytes(path, all);
                Debug.Log("WriteToJsonSave = " + path);  
            }
        }

        public static void WriteToJsonSave(object obj, string path) 
        {
                // Writes only the compressed JSON, with no length prefix or header, so its output
                // must be read back with ReadToJsonSave and not with the slot readers.
                string json = JsonConvert.SerializeObject(obj);
	        byte[] data = Base64FromStringCompByte(Encoding.UTF8.GetBytes(json));
	   
            if(PlayerPrefsMode){
            	var enc = Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks);
                PlayerPrefs.SetString(path, enc);
                PlayerPrefs.Save();
                Debug.Log("WriteToJsonSave.PlayerPrefs = " + path);
            } else {
                File.WriteAllBytes(path, data);
                Debug.Log("WriteToJsonSave = " + path);  
            }
        }

        //--ファイルからセーブデータ読み込んでClass返す
        public static GameDataSaveSetHeader ReadToJsonSaveHead(string path)
        {
            GameDataSaveSetHeader obj = null;
            byte[] _saveHeader=null;int _len=0;
            if(PlayerPrefsMode){
                var all = Convert.FromBase64String(PlayerPrefs.GetString(path));
		// The first 4 bytes give the header length, for example 300, so bytes 4 through 303 are
		// copied out and the body is left untouched.
		_len = BitConverter.ToInt32(all,0);
		_saveHeader = new Byte[_len];
		Buffer.BlockCopy(all,4,_saveHeader,0,_len);
                 Debug.Log("ReadToJsonSaveHead.PlayerPrefs = " + path);
            } else {
                // Only the prefix and header are read from the stream; ReadBytes returns fewer
                // bytes when the file is shorter than the stated length.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))                
                using (BinaryReader br = new BinaryReader(fs))                
		{
                    // Conversion on bits
                    _len= br.ReadInt32();
		    _saveHeader = br.ReadBytes(_len);
                }
                 Debug.Log("ReadToJsonSaveHead = " + path);
            }
        // Deserialization goes through SaveHeadBinder, so a header holding any type outside its
        // list throws SerializationException.
        obj = BinaryToObject<GameDataSaveSetHeader>(_saveHeader);
        Debug.LogFormat("Read = {0} -> {1}",_len,obj);
        return obj;
        }
        public static GameDataSaveSet ReadToJsonSaveData(string path)
        {
            GameDataSaveSet obj = null;
            byte[] all;
            if(PlayerPrefsMode){
                all= Convert.FromBase64String(PlayerPrefs.GetString(path));
                Debug.Log("ReadToJsonSaveData.PlayerPrefs = " + path);
            } else {
                all = File.ReadAllBytes(path);
                Debug.Log("ReadToJsonSaveData = " + path);
            }
		// The body is whatever follows the prefix and header: for a 1504-byte record with a header
		// length of 300, 1504 - 300 - 4 = 1200 bytes are copied from offset 304.
		int _len = BitConverter.ToInt32(all,0);
		int _la = all.Length-_len-4;
                // 中身
		byte[] bd = new Byte[_la];
		Buffer.BlockCopy(all,_len+4,bd,0,_la);
		
		string json =  Encoding.UTF8.GetString(StringFromBase64CompByte(bd));

        JsonSerializerSettings settings = new JsonSerializerSettings();
        // Replace makes JSON values overwrite objects and lists that constructors already created,
        // instead of merging into them; Ignore lets saves with fields the class no longer has
        // still load.
        settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
        settings.MissingMemberHandling = MissingMemberHandling.Ignore;
        obj = JsonConvert.DeserializeObject<GameDataSaveSet>(json, settings);

        return obj;
        }

        //--ファイルからセーブデータ読み込んでClass返す
        public static T ReadToJsonSave<T>(string path)
        {
            T obj = default(T);
            byte[] data;
            if(PlayerPrefsMode){
            	// The input must be the headerless format that WriteToJsonSave produces.
            	data= Convert.FromBase64String(PlayerPrefs.GetString(path));
                Debug.Log("ReadToJsonSave.PlayerPrefs = " + path);
            } else {
                data = File.ReadAllBytes(path);
                Debug.Log("ReadToJsonSave = " + path);
            }
            //かドキュ返しても文字化けしないようにbyte[]でファイル保存してます
            string dec = Encoding.UTF8.GetString(StringFromBase64CompByte(data));
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            obj = JsonConvert.DeserializeObject<T>(dec, settings);
            return obj;
        }


        public static T OldReadToJsonSave<T>(string path, bool b)
        {
            T obj = default(T);
            return obj;
        }

        //--ファイルにクラスのJsonデータを書き出し
        public static void WriteToJsonByte(object obj, string path)
        {
            // Plain uncompressed UTF-8 JSON that always goes to a file, whatever PlayerPrefsMode
            // is set to.
            string json = JsonConvert.SerializeObject(obj);
            byte[] data = Encoding.UTF8.GetBytes(json);
            File.WriteAllBytes(path, data);
            Debug.Log("WriteToJsonByte= " + path);
        }

        //--ファイルからByte読み込んでクラス返す
        public static T ReadToJsonByte<T>(string path)
        {
            T obj = default(T);
            byte[] data = File.ReadAllBytes(path);
            var json = Encoding.UTF8.GetString(data);
            // Default settings are used here, unlike JsonToObject, so lists created in
            // constructors get the file's items appended instead of being replaced.
            obj = JsonConvert.DeserializeObject<T>(json);
            Debug.Log("ReadToJsonByte= " + path);
            return obj;
        }

        //--バイトデータからクラス生成
        public static T JsonToObject<T>(byte[] dat)
        {
            // Same Replace/Ignore settings as the save readers, applied to UTF-8 JSON bytes
            // already in memory.
            string json = Encoding.UTF8.GetString(dat);
             JsonSerializerSettings settings = new JsonSerializerSettings();
             settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
             settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            T obj = JsonConvert.DeserializeObject<T>(json,settings);
            Debug.Log("JsonToObject= "+obj);
            return obj;
        }

        public static T JsonToObject<T>(string json)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            T obj = JsonConvert.DeserializeObject<T>(json,settings);
            return obj;
        }

        /// <summary>
        /// b selects indented output; otherwise the default compact form is produced.
        /// </summary>
        public static string ObjectToJson(object obj,bool b)
        {
            var settings = new JsonSerializerSettings();
            if(b){
				// 変換後書式付きにする
				settings.Formatting = Formatting.Indented;
            }
            string json = JsonConvert.SerializeObject(obj,settings);
            return json;
        }


        //--バイト配列からオブジェクト生成
        public static T BinaryToObject<T>(byte[] byt) where T : class
        {
            // The 'as T' cast returns null instead of throwing when the stream holds a different
            // allowed type, such as a Dictionary when T is the header.
            object result = null;
            using (MemoryStream ms = new MemoryStream(byt))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder limits which types the formatter may create to those listed in
                // SaveHeadBinder.
                bf.Binder = new SaveHeadBinder();
                result = bf.Deserialize(ms);
            }
            return result as T;
        }

        //--セーブヘッダーとその中身の型だけを復元する（ほかの型は壊れたセーブとして例外）
        class SaveHeadBinder : SerializationBinder
        {
            /// <summary>
            /// The list holds the header, two other save types, and the generic pieces
            /// BinaryFormatter writes for a Dictionary&lt;string,string&gt;, including its string
            /// equality comparer, which is looked up by name.
            /// </summary>
            static readonly Type[] types = { typeof(GameDataSaveSetHeader), typeof(UserSavedataAttach), typeof(DataFlagSetBf), typeof(Dictionary<string, string>),
                typeof(KeyValuePair<string, string>), Type.GetType("System.Collections.Generic.GenericEqualityComparer`1[[System.String]]") };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The resolved type is compared by identity against the list, and any other type
                // is rejected with its name in the exception message.
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(types, type) < 0) throw new SerializationException(typeName);
                return type;
            }
        }

        //--オブジェクトあバイト配列に変換
        public static byte[] ObjectToBinary(object obj)
        {
            // No binder is used when writing, so BinaryToObject can read the output back only if
            // every type in the object graph is on SaveHeadBinder's list.
            byte[] result = null;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, obj);
                result = ms.ToArray();
            }
            return result;
        }

        //--ファイルにクラスのJsonデータを書き出し
        public static void DumpJson(object obj, string path)
        {
            // Writes indented, uncompressed JSON for inspection, always to a file even in
            // PlayerPrefs mode; the log shows the character count, not the size in bytes.
            var settings = new JsonSerializerSettings();
	    
	    // 変換後書式付きにする
	    settings.Formatting = Formatting.Indented;
	    
            // ファイル名（クラス名取得）
            string name = System.IO.Path.GetFileNameWithoutExtension(path);
            
            string json = JsonConvert.SerializeObject(obj,settings);
            
            File.WriteAllText(path, json);
            Debug.Log("DumpJson= " + json.Length);
        }


        public static void SetPlayerPrefs<T>(string name, T obj) where T : class
        {
            // The key is the token followed by the name, and the value is Deflate-compressed JSON
            // in line-broken Base64, the same form GetPlayerPrefs decodes.
            string key = PlayerPrefsToken + name;
            string json = Base64FromStringComp(JsonConvert.SerializeObject(obj));
            PlayerPrefs.SetString(key, json);
            PlayerPrefs.Save();
            Debug.Log ("SetPlayerPrefs({0}) = {1}".Params(key,json.Length));
        }

        public static T GetPlayerPrefs<T>(string name) where T : class
        {
            // With no fallback given, a missing or unreadable entry gives null, because T is a
            // class.
            return GetPlayerPrefs<T>(name, default(T));
        }

        public static T GetPlayerPrefs<T>(string name, T def) where T : class
        {
            string key = PlayerPrefsToken + name;

            T obj = def;
            // Only an existing key is decoded; when the key is absent, def is returned as it is.
            if (PlayerPrefs.HasKey(key))
            {
                string json = PlayerPrefs.GetString(key);
                // A failure in Base64 decoding, inflating or JSON parsing is logged, and the
                // fallback is returned instead of throwing.
                try
                {
                    // An empty stored string counts as unset and keeps the fallback.
                    if(json.Length>0){
	                string decJson = StringFromBase64Comp(json);
	                obj = JsonConvert.DeserializeObject<T>(decJson);
			Debug.Log ("GetPlayerPrefs({0}) = {1}".Params(key,json.Length));
		    }else{
			Debug.Log ("GetPlayerPrefs({0}) = default!".Params(key));
		    }
		}catch(Exception e){
			Debug.Log ("GetPlayerPrefs({0}) = default! {1}".Params(key,e));
		}
            }
            return obj;
        }


        public static string EncryptText(string text, string key)
        {
            // DES with the provider's default CBC mode and PKCS7 padding; the key text must encode
            // to exactly 8 bytes, the DES key size, or setting Key throws.
            SymmetricAlgorithm symmetricAlgorithm = new DESCryptoServiceProvider();
            symmetricAlgorithm.Key = Encoding.UTF8.GetBytes(key);
            symmetricAlgorithm.IV = Encoding.UTF8.GetBytes(IV);
            byte[] src = Encoding.UTF8.GetBytes(text);
            var encryptor = symmetricAlgorithm.CreateEncryptor();
            var dst = encryptor.TransformFinalBlock(src, 0, src.Length);
            encryptor.Dispose();
            // The ciphertext is returned as Base64, the form DecryptText expects.
            return Convert.ToBase64String(dst);
        }

        public static string DecryptText(string text, string key)
        {
            SymmetricAlgorithm symmetricAlgorithm = new DESCryptoServiceProvider();
            symmetricAlgorithm.Key = Encoding.UTF8.GetBytes(key);
            symmetricAlgorithm.IV = Encoding.UTF8.GetBytes(IV);

            // Reverses EncryptText; a different key or vector does not give back the original
            // text.
            byte[] src = Convert.FromBase64String(text);
            var decryptor = symmetricAlgorithm.CreateDecryptor();
            var dst = decryptor.TransformFinalBlock(src, 0, src.Length);
            decryptor.Dispose();
            return Encoding.UTF8.GetString(dst);
        }

//-----暗号化
        public static byte[] EncryptBytes(byte[] bcrypt, string key)
        {
            // In this byte version the key's bytes serve as both key and vector, so it cannot be
            // paired with DecryptText, only with DecryptBytes using the same key.
            SymmetricAlgorithm sa = new DESCryptoServiceProvider();
            sa.Key = Encoding.UTF8.GetBytes(key);
            sa.IV = Encoding.UTF8.GetBytes(key);

            ICryptoTransform ct = sa.CreateEncryptor();
            // With PKCS7 padding the output is rounded up to whole 8-byte blocks: 20 bytes become
            // 24, and 16 bytes also become 24, because a full block of padding is added.
            byte[] eb = ct.TransformFinalBlock(bcrypt, 0, bcrypt.Length);
            ct.Dispose();

            return eb;
        }
//---複合化
        public static byte[] DecryptBytes(byte[] byt, string key)
        {
            SymmetricAlgorithm sa = new DESCryptoServiceProvider();
            sa.Key = Encoding.UTF8.GetBytes(key);
            sa.IV = Encoding.UTF8.GetBytes(key);

            ICryptoTransform ct = sa.CreateDecryptor();
            byte[] db = ct.TransformFinalBlock(byt, 0, byt.Length);
            ct.Dispose();
            return db;
        }


// MD5
        public static string MD5Text(string text)
        {
            var MD5de = System.Text.Encoding.UTF8.GetBytes(text);

            var md5 = new MD5CryptoServiceProvider();
            var result = md5.ComputeHash(MD5de);
            md5.Clear();
            // BitConverter gives dash-separated uppercase hex pairs, so lowercasing and removing
            // dashes turns the 16-byte hash into 32 lowercase hex characters.
            return System.BitConverter.ToString(result).ToLower().Replace("-", string.Empty);
        }

	/// <summary>
	/// Only compresses, with raw Deflate and no zlib header, and has no Base64 step despite its
	/// name.
	/// </summary>
	public static byte[] Base64FromStringCompByte(byte[] source) 
	{
		byte[] res=null;
		using (var output = new MemoryStream()) {
			// leaveOpen keeps output usable after the compressor is disposed, and disposal flushes
			// the final block, so ToArray has to run after this inner using ends.
			using (var compressor = new Ionic.Zlib.DeflateStream(output, CompressionMode.Compress, true)) {
				compressor.Write(source,0,source.Length);
			}
		res = output.ToArray();
  		}
                Debug.Log("Base64FromStringCompByte {0} -> {1}".Params(source.Length,res.Length));
		return res;

	}

	public static string Base64FromStringComp(string text) 
	{
		var dec = Base64FromStringCompByte(Encoding.UTF8.GetBytes(text));
		// Base64 with a line break every 76 characters lets the compressed bytes be stored as a
		// PlayerPrefs string.
		string comp = Convert.ToBase64String(dec, Base64FormattingOptions.InsertLineBreaks);
		return comp;
	}

	/// <summary>
	/// Inflates raw Deflate bytes from Base64FromStringCompByte; it is private, so outside code
	/// reaches it only through StringFromBase64Comp and the readers.
	/// </summary>
	static byte[] StringFromBase64CompByte(byte[] source) 
	{
		byte[] res=null;
		using (var byteArray = new MemoryStream(source)) {
		 using (var buffer = new MemoryStream()) {
		  using (var decompressor = new DeflateStream(byteArray, CompressionMode.Decompress)) {
		    // Copies one byte at a time until ReadByte returns -1 at the end of the decompressed
		    // stream.
		    while (true) {
		      int b = decompressor.ReadByte();
		      if (b == -1) {
		        break;
		      }
		      buffer.WriteByte((byte)b);
		    }
		      res= buffer.ToArray();
		  }
		 }
		}
                Debug.Log("StringFromBase64CompByte {0} -> {1}".Params(source.Length,res.Length));
		return res;
	} 
 
	public static string StringFromBase64Comp(string text) 
	{
		// Accepts the line-broken Base64 from Base64FromStringComp, because FromBase64String skips
		// whitespace.
		var dec = StringFromBase64CompByte(Convert.FromBase64String(text));
		string comp = Encoding.UTF8.GetString(dec);
		return comp;
	} 
    }
}
