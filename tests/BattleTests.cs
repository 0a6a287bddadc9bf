using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSystem;
using Newtonsoft.Json;
using Xunit;

/// <summary>The battle: the tag codecs the view plays.</summary>
public class BattleTests
{
    /// <summary>
    /// Every tag kind (each OptionDecoder) with all its fields set survives Encode, the view's parse of the line
    /// (ViewCueBase.GetParse: split at spaces into at most 20 words) and Decode.
    /// </summary>
    [Fact]
    public void Every_tag_kind_survives_encode_then_the_views_parse_then_decode()
    {
        var kinds = typeof(OptionDecoder).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(OptionDecoder))).ToList();
        Assert.Equal(18, kinds.Count);
        foreach (var kind in kinds)
        {
            int seed = 1;
            object code = Filled(kind, ref seed);
            string line = (string)kind.GetMethod("Encode").Invoke(code, null);
            string[] words = line.Split(' ');
            Assert.True(words.Length <= 20, kind.Name + ": " + line);
            var parsed = new string[20];
            Array.Copy(words, parsed, words.Length);
            object back = Activator.CreateInstance(kind);
            kind.GetMethod("Decode").Invoke(back, new object[] { parsed });
            Assert.True(Json(code) == Json(back), kind.Name + "\n" + line + "\n" + Json(code) + "\n" + Json(back));
        }
    }

    static string Json(object o) => JsonConvert.SerializeObject(o, new JsonSerializerSettings { ContractResolver = new Fields() });

    /// <summary>Public fields only (the codecs' values), not their work lists.</summary>
    class Fields : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type t) => t.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().ToList();
    }

    /// <summary>
    /// An instance with each public field set to a value of its own (numbers count up, texts are "w" + number);
    /// a list the class makes with a fixed length keeps that length, others get two items.
    /// </summary>
    static object Filled(Type type, ref int seed)
    {
        object o = Activator.CreateInstance(type);
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            f.SetValue(o, Value(f.FieldType, ref seed, (f.GetValue(o) as ICollection)?.Count ?? 0));
        return o;
    }

    static object Value(Type t, ref int seed, int length = 0)
    {
        seed++;
        if (t == typeof(int)) return seed;
        if (t == typeof(float)) return seed / 4f;
        if (t == typeof(bool)) return true;
        if (t == typeof(string)) return "w" + seed;
        if (t.IsArray)
        {
            var a = Array.CreateInstance(t.GetElementType(), 2);
            for (int i = 0; i < 2; i++) a.SetValue(Value(t.GetElementType(), ref seed), i);
            return a;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (IList)Activator.CreateInstance(t);
            for (int i = 0; i < (length > 0 ? length : 2); i++) list.Add(Value(t.GetGenericArguments()[0], ref seed));
            return list;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            var d = (IDictionary)Activator.CreateInstance(t);
            for (int i = 0; i < 2; i++) d.Add(Value(t.GetGenericArguments()[0], ref seed), Value(t.GetGenericArguments()[1], ref seed));
            return d;
        }
        return Filled(t, ref seed);
    }
}
