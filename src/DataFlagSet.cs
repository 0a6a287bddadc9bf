/*
 * Stores typed flags as strings in a dictionary: each value is written as its runtime type name,
 * the '!' token and its ToString text. On read, the text is turned back into a bool, int, float or
 * double, and any other type comes back as a string. DataFlagSet is the DataContract form and
 * registers each default-constructed instance in the static Instance; DataFlagSetBf is a
 * Serializable form with the same encoding. Apart from their serialization attributes, the two
 * differ only in Instance and in ToObjectCopy, which overwrites in DataFlagSet but adds in
 * DataFlagSetBf.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


/// <summary>
/// 文字列からオブジェクト型に変換する変数
/// [bool,int,gloat,string]
/// </summary>
[DataContract]
public class DataFlagSet
{
    [IgnoreDataMember]
    public static DataFlagSet Instance;

    [DataMember]
    public Dictionary<string, string> data;

    /// <summary>
    /// Separator between the type name and the value text.
    /// </summary>
    [IgnoreDataMember]
    private char token = '!';

    public DataFlagSet()
    {
        Instance = this;
        data = new Dictionary<string, string>();
    }

    /// <summary>
    /// Copies the entries into a new dictionary; unlike the default constructor, it leaves the
    /// static Instance untouched.
    /// </summary>
    public DataFlagSet(DataFlagSet d)
    {
        data = new Dictionary<string, string>();
        foreach (KeyValuePair<string, string> pair in d.data)
        {
            data.Add(pair.Key, pair.Value);
        }
    }


    [IgnoreDataMember]
    public object this[string name]
    {
        get
        {
            // Throws KeyNotFoundException for an unknown name; the setter creates or overwrites
            // the entry.
            return ToObjectValues(data[name]);
        }
        set
        {
            SetValues(name, value);
        }
    }

    [IgnoreDataMember]
    public Dictionary<string, string>.KeyCollection Keys
    {
        get
        {
            return data.Keys;
        }
    }

    /// <summary>
    /// AddFlag
    /// </summary>
    /// <param name="d"></param>
    public void AddFlag(DataFlagSet d)
    {
        // Uses Add, so a key that is already present makes it throw ArgumentException partway
        // through, after the earlier entries have been added.
        if (d != null)
        {
            foreach (KeyValuePair<string, string> pair in d.data)
            {
                data.Add(pair.Key, pair.Value);
            }
        }
    }

    public T GetValue<T>(string name, T value)
    {
        // The stored value comes back boxed, so T must match the stored type exactly. An entry
        // "System.Int32!5" read as int gives 5, but read as float it throws InvalidCastException.
        // A missing name returns the given default.
        return (data.ContainsKey(name)) ? (T)ToObjectValues(data[name]) : value;
    }

    public bool ContainsKey(string str)
    {
        return data.ContainsKey(str);
    }

    /// <summary>
    /// 存在していた場合書き換える
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void ContainsKeyValue(string name, object value)
    {
        if (data.ContainsKey(name))
        {
            SetValues(name, value);
        }
    }

    /// <summary>
    /// 存在している場合書き換える
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void CreateFlg(string name, object value)
    {
        // Like ContainsKeyValue, this only rewrites an existing flag; an unknown name is ignored
        // and nothing is created.
        if (data.ContainsKey(name))
        {
            SetValues(name, value);
        }
    }

    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> o = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> pair in data)
        {
            o.Add(pair.Key, ToObjectValues(pair.Value));
        }
        return o;
    }

    /// <summary>
    /// 新規フラグを変換
    /// </summary>
    /// <param name="obj"></param>
    public void ToObjectCopy(Dictionary<string, object> obj)
    {
        // Assigns through the indexer, so keys already in obj are overwritten.
        foreach (KeyValuePair<string, string> pair in data)
        {
            obj[pair.Key] = ToObjectValues(pair.Value);
        }
    }

    private void SetValues(string name, object value)
    {
        // value must be non-null, because its type is read. Example: true becomes
        // "System.Boolean!True", and 2.5f becomes "System.Single!2.5" under a culture that uses a
        // dot as the decimal separator.
        data[name] = string.Format(
            "{0}{1}{2}",
            value.GetType().ToString(),
            token.ToString(),
            value.ToString()
            );
    }

    private object ToObjectValues(string str)
    {
        // t[0] is the type name and t[1] is the text after the first token, and only the listed
        // primitives are parsed back. So "System.Int32!5" yields the int 5, while
        // "System.String!abc" or any unlisted type yields the string "abc".
        string[] t = str.Split(token);
        switch (t[0])
        {
            case "System.Boolean":
                return bool.Parse(t[1]);
            case "System.Int32":
                return int.Parse(t[1]);
            case "System.Single":
                return float.Parse(t[1]);
            case "System.Double":
                return double.Parse(t[1]);
        }
        return t[1];
    }

    /// <summary>
    /// Maps a stored entry to its CLR type using the same cases as ToObjectValues, and returns null
    /// when the name is absent.
    /// </summary>
    private System.Type GetTypeValues(string name)
    {
        if (data.ContainsKey(name))
        {
            string[] t = data[name].Split(token);
            switch (t[0])
            {
                case "System.Boolean":
                    return typeof(bool);
                case "System.Int32":
                    return typeof(int);
                case "System.Single":
                    return typeof(float);
                case "System.Double":
                    return typeof(double);
            }
            return typeof(string);
        }
        return null;
    }
}


/// <summary>
/// 文字列からオブジェクト型に変換する変数
/// [bool,int,gloat,string]
/// </summary>
[Serializable]
public class DataFlagSetBf
{
    public Dictionary<string, string> data;

    [NonSerialized]
    private char token = '!';

    public DataFlagSetBf()
    {
        data = new Dictionary<string, string>();
    }

    /// <summary>
    /// Copy constructor; d must be non-null, since its data is enumerated.
    /// </summary>
    public DataFlagSetBf(DataFlagSetBf d)
    {
        data = new Dictionary<string, string>();
        foreach (KeyValuePair<string, string> pair in d.data)
        {
            data.Add(pair.Key, pair.Value);
        }
    }


    public object this[string name]
    {
        get
        {
            return ToObjectValues(data[name]);
        }
        set
        {
            SetValues(name, value);
        }
    }

    public Dictionary<string, string>.KeyCollection Keys
    {
        get
        {
            return data.Keys;
        }
    }

    /// <summary>
    /// AddFlag
    /// </summary>
    /// <param name="d"></param>
    public void AddFlag(DataFlagSetBf d)
    {
        if (d != null)
        {
            foreach (KeyValuePair<string, string> pair in d.data)
            {
                // Add throws ArgumentException on a key that is already present.
                data.Add(pair.Key, pair.Value);
            }
        }
    }

    public T GetValue<T>(string name, T value)
    {
        // Follows the same exact-type unboxing rule as DataFlagSet.GetValue.
        return (data.ContainsKey(name)) ? (T)ToObjectValues(data[name]) : value;
    }

    public bool ContainsKey(string str)
    {
        return data.ContainsKey(str);
    }

    /// <summary>
    /// 存在していた場合書き換える
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void ContainsKeyValue(string name, object value)
    {
        if (data.ContainsKey(name))
        {
            SetValues(name, value);
        }
    }

    /// <summary>
    /// 存在している場合書き換える
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void CreateFlg(string name, object value)
    {
        if (data.ContainsKey(name))
        {
            SetValues(name, value);
        }
    }

    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> o = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> pair in data)
        {
            o.Add(pair.Key, ToObjectValues(pair.Value));
        }
        return o;
    }

    /// <summary>
    /// 新規フラグを変換
    /// </summary>
    /// <param name="obj"></param>
    public void ToObjectCopy(Dictionary<string, object> obj)
    {
        foreach (KeyValuePair<string, string> pair in data)
        {
            // Uses Add, so a key already in obj throws ArgumentException, whereas DataFlagSet
            // overwrites it.
            obj.Add(pair.Key, ToObjectValues(pair.Value));
        }
    }

    private void SetValues(string name, object value)
    {
        data[name] = string.Format(
            "{0}{1}{2}",
            value.GetType().ToString(),
            token.ToString(),
            value.ToString()
            );
    }

    private object ToObjectValues(string str)
    {
        string[] t = str.Split(token);
        switch (t[0])
        {
            case "System.Boolean":
                return bool.Parse(t[1]);
            case "System.Int32":
                return int.Parse(t[1]);
            case "System.Single":
                return float.Parse(t[1]);
            case "System.Double":
                return double.Parse(t[1]);
        }
        return t[1];
    }

    private System.Type GetTypeValues(string name)
    {
        if (data.ContainsKey(name))
        {
            string[] t = data[name].Split(token);
            switch (t[0])
            {
                case "System.Boolean":
                    return typeof(bool);
                case "System.Int32":
                    return typeof(int);
                case "System.Single":
                    return typeof(float);
                case "System.Double":
                    return typeof(double);
            }
            return typeof(string);
        }
        return null;
    }
}
