/*
 * Turns a scenario script into XML lines. Lines starting with "<" are copied, comment lines and
 * blank lines are skipped, "Import" lines read another script in place, and every other line is
 * split into words and offered to the registered XmlPrePostProcessBass handlers in list order.
 * _importStack is the only shared state. It holds the full paths of the scripts being read at the
 * moment, so an import cycle is refused instead of recursing forever.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// シナリオ台本の前処理: 台本をXMLの行の並びにする
    /// ・"&lt;" で始まる行はそのまま
    /// ・"//" で始まる行と空行は読み飛ばす
    /// ・"Import ファイル" は台本 (この台本からの相対パス) を取り込む
    /// ・それ以外の行は空白で区切った語 (20個まで、"*" は空) を前処理 [XmlPreDecoderEvent] に渡す
    ///   (例 "Char ティア L 100 100 1 1 0.3"、"BG bg_01 1")
    /// </summary>
    public class XmlPreProcess
    {
        /// <summary> 前処理に渡す語の数 </summary>
        public const int TagMax = 20;

        private readonly List<XmlPrePostProcessBass> _events;
        private readonly List<string> _importStack = new List<string>();

        public XmlPreProcess(List<XmlPrePostProcessBass> events)
        {
            _events = events ?? new List<XmlPrePostProcessBass>();
        }

        /// <summary>
        /// 台本を読んでXMLの行を lines に加える
        /// </summary>
        /// <param name="fn">台本のファイル</param>
        /// <param name="lines">出力するXMLの行</param>
        /// <param name="isImport">取り込まれた台本 (XML宣言を除く)</param>
        /// <param name="now">変換中のファイル番号 (ログ用)</param>
        /// <param name="max">変換するファイル数 (ログ用)</param>
        public void SetImportTxt(string fn, List<string> lines, bool isImport, int now, int max)
        {
            // The full path is used so that the same file reached through different relative paths
            // matches in the cycle check.
            string path = Path.GetFullPath(fn);
            if (!File.Exists(path))
            {
                Debug.LogError("XmlPreProcess: 台本がありません " + fn);
                return;
            }
            // Example: A imports B and B imports A. The second A is found on the stack, logged and
            // skipped, and B goes on.
            if (_importStack.Contains(path))
            {
                Debug.LogError("XmlPreProcess: 取り込みが循環しています " + fn);
                return;
            }
            Debug.Log(string.Format("XmlPreProcess[{0}/{1}] {2}", now, max, fn));

            _importStack.Add(path);
            string[] src = File.ReadAllLines(path, Encoding.UTF8);
            for (int i = 0; i < src.Length; i++)
            {
                string s = src[i].Trim();
                if (s.Length == 0 || s.StartsWith("//"))
                {
                    continue;
                }
                if (s.StartsWith("<"))
                {
                    // Imported scripts drop their own "<?xml" declaration, so only the top-level
                    // script's declaration reaches the output.
                    if (!(isImport && s.StartsWith("<?xml")))
                    {
                        lines.Add(s);
                    }
                    continue;
                }

                string[] tg = GetTags(s);
                if (tg[0] == "Import")
                {
                    // The import path is relative to the importing script's folder. With no file
                    // word, the folder itself is passed and fails the File.Exists check with a
                    // logged error.
                    SetImportTxt(Path.Combine(Path.GetDirectoryName(path), tg[1] ?? string.Empty), lines, true, now, max);
                    continue;
                }

                bool done = false;
                // The first handler that returns true takes the line, so the order of _events
                // decides which handler wins.
                foreach (XmlPrePostProcessBass ev in _events)
                {
                    if (ev.OnProcess(tg, lines))
                    {
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    Debug.LogWarning(string.Format("XmlPreProcess: {0}({1}) 不明な行 {2}", fn, i + 1, s));
                }
            }
            // The path is popped after reading, so the same script can be imported again later
            // from another branch; only nesting inside itself counts as a cycle.
            _importStack.Remove(path);
        }

        /// <summary>
        /// 行を空白で語に分ける (TagMax個、足りない分はnull、"*" は空)
        /// </summary>
        public static string[] GetTags(string s)
        {
            // Splits on spaces, tabs and full-width spaces and drops empty pieces. Example: "BG
            // bg_01 *" gives "BG", "bg_01", "" and 17 nulls. Words past the twentieth are lost.
            string[] t = s.Split(new[] { ' ', '\t', '　' }, StringSplitOptions.RemoveEmptyEntries);
            string[] n = new string[TagMax];
            for (int i = 0; i < TagMax && i < t.Length; i++)
            {
                n[i] = t[i] == "*" ? string.Empty : t[i];
            }
            return n;
        }
    }
}
