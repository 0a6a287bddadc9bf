/*
 * Base for the battle tag codecs. It holds the option list that Encode builds and Load fills,
 * turns that list into a space-separated line, and yields key=value pairs for Decode. Static
 * helpers convert lists to and from "/"-joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘タグの基底クラス
    /// タグは「コマンド名 キー=値 キー=値 …」を半角スペースで区切った１行（ViewCueBase.GetParse で分解される）
    /// リストの値は「/」、リスト要素内の項目は「;」で区切る
    /// </summary>
    public class OptionDecoder
    {
        /// <summary>タグのオプション（先頭はコマンド名）</summary>
        protected List<string> _options = new List<string>();

        /// <summary>
        /// 分解済みのタグを読み込む（先頭のコマンド名は除く）
        /// </summary>
        public void Load(string[] tag)
        {
            _options.Clear();
            // A null tag leaves the list empty, so Decode then changes nothing.
            if (tag == null) return;
            _options.AddRange(tag.Skip(1));
        }

        /// <summary>
        /// オプションをタグ文字列にする（値の中の半角スペースは区切りと衝突するので全角にする）
        /// </summary>
        public string Save(string[] opts)
        {
            // Null entries become empty strings, and each space becomes the ideographic space
            // U+3000, so "text=a b" keeps one token.
            return string.Join(" ", opts.Select(a => (a ?? string.Empty).Replace(' ', '\u3000')).ToArray());
        }

        /// <summary>
        /// 読み込んだオプションを「キー」「値」の組で返す
        /// </summary>
        protected IEnumerable<KeyValuePair<string, string>> Options()
        {
            foreach (string _data in _options)
            {
                if (string.IsNullOrEmpty(_data)) continue;
                int p = _data.IndexOf('=');
                if (p < 0) continue;
                // Splits at the first '=', so a value may contain '=': "script=a=b" gives key
                // "script" and value "a=b". Entries without '=' are skipped.
                yield return new KeyValuePair<string, string>(_data.Substring(0, p), _data.Substring(p + 1));
            }
        }

        /// <summary>リストを「/」区切りにする</summary>
        protected static string Join<T>(IEnumerable<T> list, string separator = "/")
        {
            return list == null ? string.Empty : string.Join(separator, list.Select(a => a == null ? string.Empty : a.ToString()).ToArray());
        }

        /// <summary>「/」区切りの文字列リスト（空文字は空のリスト）</summary>
        protected static List<string> ToStrings(string s, char separator = '/')
        {
            // An empty string gives no entries, but any other string keeps its empty parts: "a//b"
            // gives a, "", b.
            return string.IsNullOrEmpty(s) ? new List<string>() : s.Split(separator).ToList();
        }

        /// <summary>「/」区切りの数値リスト</summary>
        protected static List<int> ToInts(string s, char separator = '/')
        {
            // int.Parse throws on an empty part, so "1//2" fails.
            return ToStrings(s, separator).ConvertAll(a => int.Parse(a));
        }
    }
}
