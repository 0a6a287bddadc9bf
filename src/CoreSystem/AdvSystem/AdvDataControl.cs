/*
 * Defines three data-contract classes for the adventure system: an indexer of scenario entries
 * with tags, next-file links and choice texts; a system-wide record of which BGM tracks, images,
 * scene tags and text lines have been seen; and per-play user state with a call stack, its own
 * scene log and UI locks. The system record keys its text log by file name, storing read lines as
 * "idx" strings and choices as "idx_sel". Its Set methods record an entry and also report whether
 * it already existed. Its scene-skip checks combine those logs with options from an
 * AdvOptionDataSet. Fields of the user state marked IgnoreDataMember are left out of
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CoreSystem.AdvSystem
{
    using System.IO;
    using UnityEngine;

    #region AdvDataControlIndexer

    /// <summary>
    /// A named table of scenario entries.
    /// </summary>
    [DataContract]
    public class AdvDataControlIndexer
    {
        [DataMember]
        public string name = string.Empty;

        [DataMember]
        public string commment = string.Empty;

        [DataMember]
        public List<IndexList> indexList;

        public AdvDataControlIndexer()
        {
            // The list must exist before clearIndexer runs, because clearIndexer calls
            // indexList.Clear().
            indexList = new List<IndexList>();
            clearIndexer();
        }

        /// <summary>
        /// Resets name and comment to empty and empties indexList in place. Any other reference to
        /// the same list also sees it emptied.
        /// </summary>
        public void clearIndexer()
        {
            name = string.Empty;
            commment = string.Empty;
            indexList.Clear();
        }

        [DataContract]
        public class IndexList
        {
            [DataMember]
            public string[] tag;

            [DataMember]
            public string filename;

            [DataMember]
            public string[] filenameNext;

            [DataMember]
            public int[] indexNext;

            [DataMember]
            public string saveName;

            [DataMember]
            public string invokeText;

            [DataMember]
            public string invokeTextOpt;

            [DataMember]
            public string[] selectText;

            public IndexList()
            {
                tag = new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
                filename = string.Empty;
                filenameNext = new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
                indexNext = new[] { 0, 0, 0, 0, 0 };
                saveName = string.Empty;
                invokeText = string.Empty;
                invokeTextOpt = string.Empty;
                selectText = new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            }
        }
    }

    #endregion

    #region AdvDataControlSystem

    /// <summary>
    /// A record of what has been seen. bgmLog and imageLog hold file names without directory or
    /// extension, scenarioLog holds exact scene tags, and txtLog maps a scenario file name to the
    /// set of line and choice keys recorded in it.
    /// </summary>
    [DataContract]
    public class AdvDataControlSystem
    {
        [DataMember]
        public HashSet<string> bgmLog;

        [DataMember]
        public HashSet<string> imageLog;

        [DataMember]
        public HashSet<string> scenarioLog;

        [DataMember]
        public Dictionary<string, HashSet<string>> txtLog;

        public AdvDataControlSystem()
        {
            bgmLog = new HashSet<string>();
            imageLog = new HashSet<string>();
            txtLog = new Dictionary<string, HashSet<string>>();
            scenarioLog = new HashSet<string>();
        }

        /// <summary>
        /// Deep copy. Every set is rebuilt, including each per-file set in txtLog, so later changes
        /// to the copy do not reach d and changes to d do not reach the copy.
        /// </summary>
        public AdvDataControlSystem(AdvDataControlSystem d)
        {
            bgmLog = new HashSet<string>();
            foreach (string item in d.bgmLog)
            {
                bgmLog.Add(item);
            }
            imageLog = new HashSet<string>();
            foreach (string item2 in d.imageLog)
            {
                imageLog.Add(item2);
            }
            txtLog = new Dictionary<string, HashSet<string>>();
            foreach (KeyValuePair<string, HashSet<string>> pair in d.txtLog)
            {
                HashSet<string> logs = new HashSet<string>();
                foreach (string log in pair.Value)
                {
                    logs.Add(log);
                }
                txtLog.Add(pair.Key, logs);
            }
            scenarioLog = new HashSet<string>();
            foreach (string item3 in d.scenarioLog)
            {
                scenarioLog.Add(item3);
            }
        }

        #region TxtLog

        /// <summary>
        /// Records str under file fn and reports whether it was already there. It returns false
        /// when the file or the string is new, after adding it, and true when str was already
        /// recorded. A new file gets its own set on first use.
        /// </summary>
        public bool SetLogExec(string fn, string str)
        {
            if (!txtLog.ContainsKey(fn))
            {
                txtLog.Add(fn, new HashSet<string>());
                txtLog[fn].Add(str);
                return false;
            }
            if (!txtLog[fn].Contains(str))
            {
                txtLog[fn].Add(str);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Read-only. Returns false when the file has no set yet, otherwise whether str is in that
        /// set.
        /// </summary>
        public bool GetLogExec(string fn, string str)
        {
            if (txtLog.ContainsKey(fn))
            {
                return txtLog[fn].Contains(str);
            }
            return false;
        }

        /// <summary>
        /// A line is keyed by the decimal text of idx, so idx 12 becomes "12". An empty fn records
        /// nothing and returns false.
        /// </summary>
        public bool SetReadLog(string fn, int idx)
        {
            return !string.IsNullOrEmpty(fn) && SetLogExec(fn, idx.ToString());
        }

        /// <summary>
        /// string.Format("{0}", idx) yields the same text as idx.ToString() in SetReadLog, so the
        /// keys match. The Count test returns false at once when no file has any entry.
        /// </summary>
        public bool GetReadLog(string fn, int idx)
        {
            return !string.IsNullOrEmpty(fn)
                   && txtLog.Count != 0
                   && GetLogExec(fn, string.Format("{0}", idx));
        }

        /// <summary>
        /// Also clears choice entries, since they share txtLog with read lines.
        /// </summary>
        public void ClearReadLog()
        {
            txtLog.Clear();
        }

        /// <summary>
        /// Counts the file keys in txtLog, not the lines recorded under them.
        /// </summary>
        public int GetReadLogCount()
        {
            return txtLog.Count;
        }

        /// <summary>
        /// A choice is keyed as "idx_sel" in the same per-file set as read lines. For example, idx
        /// 12 with sel 3 gives "12_3", which cannot collide with the read key "12".
        /// </summary>
        public bool SetSelectLog(string fn, int idx, int sel)
        {
            return !string.IsNullOrEmpty(fn) && SetLogExec(fn, string.Format("{0}_{1}", idx, sel));
        }

        public bool GetSelectLog(string fn, int idx, int sel)
        {
            return !string.IsNullOrEmpty(fn)
                   && txtLog.Count != 0
                   && GetLogExec(fn, string.Format("{0}_{1}", idx, sel));
        }

        #endregion

        #region ScenarioLog

        /// <summary>
        /// Adds an exact scene tag. Returns true only if the tag was already present; it returns
        /// false for an empty or newly added tag.
        /// </summary>
        public bool SetSceneLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            if (!scenarioLog.Contains(fn))
            {
                scenarioLog.Add(fn);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact-match lookup; CheckSceneLog below performs the same test.
        /// </summary>
        public bool GetSceneLogCheck(string fn)
        {
            return !string.IsNullOrEmpty(fn) && scenarioLog.Contains(fn);
        }

        public bool CheckSceneLog(string fn)
        {
            return !string.IsNullOrEmpty(fn) && scenarioLog.Contains(fn);
        }

        /// <summary>
        /// Substring match: true when any recorded tag contains fn. For example, fn "A01" matches a
        /// recorded "A01_H2".
        /// </summary>
        public bool CheckSceneLog2(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            IEnumerable<string> arrays = from a in scenarioLog
                                         where a.IndexOf(fn) != -1
                                         select a;
            return arrays.Count() > 0;
        }

        /// <summary>
        /// True when at least one non-empty entry of fn is a substring of some recorded tag. A null
        /// or empty array, or one with only empty entries, gives false. Every entry is tested even
        /// after a hit.
        /// </summary>
        public bool CheckSceneLog2(string[] fn)
        {
            bool b = false;
            if (fn != null && fn.Length > 0)
            {
                bool c = false;
                for (int i = 0; i < fn.Length; i++)
                {
                    if (!string.IsNullOrEmpty(fn[i]))
                    {
                        IEnumerable<string> arrays = from a in scenarioLog
                                                     where a.IndexOf(fn[i]) != -1
                                                     select a;
                        c |= arrays.Count() > 0;
                    }
                }
                b = c;
            }
            return b;
        }

        /// <summary>
        /// Removes only an exact tag; tags that merely contain fn stay.
        /// </summary>
        public void RemoveSceneLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return;
            }
            scenarioLog.Remove(fn);
        }

        public void ClearSceneLog()
        {
            scenarioLog.Clear();
        }

        #endregion

        #region ImageLog

        /// <summary>
        /// The directory and extension are stripped before storing, so "bg/room01.png" and
        /// "room01.jpg" both record as "room01". Returns true if that name was already present.
        /// </summary>
        public bool SetImageLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            if (!imageLog.Contains(fn))
            {
                imageLog.Add(fn);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact lookup after the same stripping as SetImageLog.
        /// </summary>
        public bool CheckImageLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            return imageLog.Contains(fn);
        }

        /// <summary>
        /// True when any recorded name contains the stripped fn as a substring.
        /// </summary>
        public bool CheckImageLog2(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            return imageLog.Any(a => a.IndexOf(fn) != -1);
        }

        /// <summary>
        /// Returns null for a null or empty fn. Otherwise it returns a new list, possibly empty, of
        /// every recorded name that contains the stripped fn.
        /// </summary>
        public List<string> GetImageLog2(string fn)
        {
            List<string> arrays = null;
            if (!string.IsNullOrEmpty(fn))
            {
                fn = Path.GetFileNameWithoutExtension(fn);
                IEnumerable<string> enumerable = from a in imageLog
                                                 where a.IndexOf(fn) != -1
                                                 select a;
                arrays = new List<string>();
                foreach (string str in enumerable)
                {
                    arrays.Add(str);
                }
                return arrays;
            }
            return arrays;
        }

        /// <summary>
        /// Counts recorded names that contain the stripped fn; returns 0 for null or empty input.
        /// </summary>
        public int GetImageLogCount(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return 0;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            return imageLog.Where(a => a.IndexOf(fn) != -1).Count();
        }

        /// <summary>
        /// Removes only the exact stripped name; names that merely contain it stay.
        /// </summary>
        public void RemoveImageLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            imageLog.Remove(fn);
        }

        #endregion

        #region BgmLog

        /// <summary>
        /// The "stop" test compares the raw argument before the extension is stripped, so only the
        /// exact string "stop" is skipped. Other names are stored without extension, and the return
        /// value reports whether they were already present.
        /// </summary>
        public bool SetBgmLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            if (fn == "stop")
            {
                return false;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            if (!bgmLog.Contains(fn))
            {
                bgmLog.Add(fn);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact lookup on the name without extension; unlike SetBgmLog, "stop" gets no special
        /// case.
        /// </summary>
        public bool CheckBgmLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            fn = Path.GetFileNameWithoutExtension(fn);
            return bgmLog.Contains(fn);
        }

        public void RemoveBgmLog(string fn)
        {
            fn = Path.GetFileNameWithoutExtension(fn);
            bgmLog.Remove(fn);
        }

        #endregion

        #region SceneSkip

        /// <summary>
        /// Decides whether a scene whose tags are in the semicolon-separated string tg should be
        /// skipped. A tag containing sceneSkipSaveS skips when sceneSkipS is 1, or when it is above
        /// 1 and the exact tag is already in scenarioLog. A tag containing sceneSkipSaveH follows
        /// the same rule with sceneSkipH, but never skips while esk is set. check only ever turns
        /// true, so one qualifying tag is enough.
        /// </summary>
        public bool sceneSkipCheck(string tg, AdvOptionDataSet op)
        {
            bool check = false;
            // Dropping trailing separators keeps Split from producing an empty last tag: "a;b;"
            // splits to "a" and "b".
            tg = tg.TrimEnd(';');

            string[] tags = tg.Split(';');
            //  EndSkip 処理
            bool esk = false;
            // esk depends only on the whole string tg and the sceneSkipT flag, so every pass
            // computes the same value. It is true when tg contains sceneSkipTag and sceneSkipT is
            // set.
            foreach (string s in tags)
            {
                if (tg.IndexOf(op.sceneSkipTag) != -1 && op.sceneSkipT)
                {
                    esk = true;
                }
            }

            //  タグ群をループで処理
            foreach (string s in tags)
            {
                // The S marker is tested first, so a tag containing both the S and H markers is
                // handled only by the S rules.
                if (s.IndexOf(op.sceneSkipSaveS) != -1)
                {
                    if (op.sceneSkipS > 0)
                    {
                        if (op.sceneSkipS > 1)
                        {
                            if (CheckSceneLog(s))
                            {
                                check = true;
                            }
                        }
                        else
                        {
                            check = true;
                        }
                    }
                }
                else if (s.IndexOf(op.sceneSkipSaveH) != -1 && op.sceneSkipH > 0)
                {
                    if (op.sceneSkipH > 1)
                    {
                        if (CheckSceneLog(s) && !esk)
                        {
                            check = true;
                        }
                    }
                    else
                    {
                        if (!esk)
                        {
                            check = true;
                        }
                    }
                }
            }

            Debug.Log("sceneSkipCheck(" + tg + ")= " + check);

            return check;
        }

        /// <summary>
        /// A per-line variant. Here check is reassigned rather than only set, so the last tag
        /// matching either marker decides the result. sceneSkipS 1 skips only if line idx of fn was
        /// read (GetReadLog), and 2 always skips; any other value leaves check unchanged.
        /// </summary>
        public bool sceneSkipCheck(string tg, AdvOptionDataSet op, string fn, int idx, bool sp)
        {
            bool check = false;
            tg = tg.TrimEnd(';');

            string[] tags = tg.Split(';');
            //  EndSkip 処理
            bool esk = false;
            foreach (string s in tags)
            {
                if (tg.IndexOf(op.sceneSkipTag) != -1 && op.sceneSkipT)
                {
                    esk = true;
                }
            }

            //  タグ群をループで処理
            foreach (string s in tags)
            {
                if (s.IndexOf(op.sceneSkipSaveS) != -1)
                {
                    if (op.sceneSkipS == 1)
                    {
                        check = GetReadLog(fn, idx);
                    }
                    else if (op.sceneSkipS == 2)
                    {
                        check = true;
                    }
                }
                else if (s.IndexOf(op.sceneSkipSaveH) != -1)
                {
                    // For H tags, value 1 skips read lines while esk is clear and skips
                    // unconditionally while esk is set. Value 2 skips unless esk is set, in which
                    // case check keeps its earlier value.
                    if (op.sceneSkipH == 1)
                    {
                        //  EndSkip時は全て飛ばす
                        if (!esk)
                        {
                            check = GetReadLog(fn, idx);
                        }
                        else
                        {
                            check = true;
                        }
                    }
                    else if (op.sceneSkipH == 2)
                    {
                        if (!esk)
                        {
                            check = true;
                        }
                    }
                }
            }
            return check;
        }

        /// <summary>
        /// Records every non-empty tag that contains either marker via SetSceneLog. Returns
        /// SetSceneLog's result for the last such tag (true if it was already recorded), or false
        /// if none matched. The string is not trimmed here, so empty pieces are skipped explicitly.
        /// </summary>
        public bool sceneSkipSave(string tgs, AdvOptionDataSet op)
        {
            bool check = false;
            string[] tgn = tgs.Split(';');
            foreach (string s in tgn)
            {
                if (string.IsNullOrEmpty(s))
                    continue;

                if (s.IndexOf(op.sceneSkipSaveS) != -1 || s.IndexOf(op.sceneSkipSaveH) != -1)
                {
                    check = SetSceneLog(s);
                }
            }
            return check;
        }
        #endregion
    }

    #endregion

    #region AdvDataControlUser

    /// <summary>
    /// Serializable per-play state: filename, index fields, jump target, indexer data, stage view,
    /// a tag dictionary and a call stack. The IgnoreDataMember fields hold UI locks, mode flags and
    /// stage status, and the serializer does not write them.
    /// </summary>
    [DataContract]
    public class AdvDataControlUser
    {
        [DataContract]
        public class CALLSTACKS
        {
            [DataMember]
            public string file;

            [DataMember]
            public int index;

            [DataMember]
            public bool isCall;

            public CALLSTACKS()
            {
                file = string.Empty;
                index = 0;
                isCall = false;
            }

            public CALLSTACKS(CALLSTACKS c)
            {
                file = c.file;
                index = c.index;
                isCall = c.isCall;
            }

            public CALLSTACKS(string s, int n, bool c)
            {
                file = s;
                index = n;
                isCall = c;
            }
        }

        [DataMember]
        public int indexNum;

        [DataMember]
        public int indexMax;

        [DataMember]
        public bool onLoaded;

        [DataMember]
        public string filename = string.Empty;

        [DataMember]
        public string jumpfile = string.Empty;

        [DataMember]
        public string jumplabel = string.Empty;

        [DataMember]
        public bool indexerMode;

        [DataMember]
        public AdvDataControlIndexer indexerData;

        [DataMember]
        public ViewControlData stage;

        /// <summary>
        /// Separate from AdvDataControlSystem.scenarioLog. This one maps each tag to itself and is
        /// serialized with the user state.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> scenarioLog;

        [DataMember]
        public List<CALLSTACKS> callStack;

        [DataMember]
        public bool IsCall;

        [IgnoreDataMember]
        public bool LockSkipButton;

        [IgnoreDataMember]
        public bool LockSkipControl;

        /// <summary>
        /// An integer rather than a flag; the constructor starts it at -1.
        /// </summary>
        [IgnoreDataMember]
        public int LockSkipAuto;

        [IgnoreDataMember]
        public bool LockAutoButton;

        [IgnoreDataMember]
        public bool LockJumpButton;

        [IgnoreDataMember]
        public bool LockSaveLoad;

        [IgnoreDataMember]
        public bool LockSkip;

        [IgnoreDataMember]
        public bool LockJump;

        [IgnoreDataMember]
        public bool isLoaded;

        [IgnoreDataMember]
        public bool RecollectionMode;

        [IgnoreDataMember]
        public AdvMode advMode;

        [IgnoreDataMember]
        public AdvStageStatus stageStatus;

        public AdvDataControlUser()
        {
            indexNum = 0;
            indexMax = 0;
            filename = string.Empty;
            jumpfile = string.Empty;
            jumplabel = string.Empty;
            indexerMode = false;
            indexerData = new AdvDataControlIndexer();
            scenarioLog = new Dictionary<string, string>();
            callStack = new List<CALLSTACKS>();
            IsCall = false;
            LockSkipButton = false;
            LockSkipControl = false;
            LockSkipAuto = -1;
            LockAutoButton = false;
            LockJumpButton = false;
            LockSaveLoad = false;
            LockSkip = false;
            LockJump = false;
            isLoaded = false;
            RecollectionMode = false;
            advMode = AdvMode.normal;
            stageStatus = AdvStageStatus.start;
        }

        /// <summary>
        /// Clears only the four button locks. LockSkipAuto, LockSaveLoad, LockSkip and LockJump
        /// keep their values.
        /// </summary>
        public void SetLockRelease()
        {
            LockSkipButton = false;
            LockSkipControl = false;
            LockAutoButton = false;
            LockJumpButton = false;
            Debug.Log(StringExtensions.Magenta("SetLockRelease"));
        }

        /// <summary>
        /// The reverse of AdvDataControlSystem.SetSceneLog: returns true when fn is newly added,
        /// and false when fn is already present or empty.
        /// </summary>
        public bool SetSceneLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return false;
            }
            if (!scenarioLog.ContainsKey(fn))
            {
                scenarioLog[fn] = fn;
                return true;
            }
            return false;
        }

        public bool GetSceneLog(string fn)
        {
            return !string.IsNullOrEmpty(fn) && scenarioLog.ContainsKey(fn);
        }

        public bool CheckSceneLog(string fn)
        {
            return !string.IsNullOrEmpty(fn) && scenarioLog.ContainsKey(fn);
        }

        public void RemoveSceneLog(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                return;
            }
            if (!scenarioLog.ContainsKey(fn))
            {
                return;
            }
            scenarioLog.Remove(fn);
        }

        public void ClearSceneLog()
        {
            scenarioLog.Clear();
        }

        /// <summary>
        /// Pushes a return point. When more than 10 entries are held, the oldest is dropped before
        /// adding. A stack built by this method therefore holds at most 11: at 11 entries, one is
        /// removed and one added.
        /// </summary>
        public void stackCall(string s, int n, bool c)
        {
            if (callStack.Count > 10)
            {
                callStack.RemoveAt(0);
            }
            callStack.Add(new CALLSTACKS(s, n, c));
            Debug.Log("stackCall.callStack= " + callStack.Count);
        }

        /// <summary>
        /// Pops and returns the newest entry, last in, first out. On an empty stack the index is -1
        /// and the access throws, so IsEnableCallStack must be true before calling.
        /// </summary>
        public CALLSTACKS returnCall()
        {
            CALLSTACKS c = callStack[callStack.Count - 1];
            callStack.RemoveAt(callStack.Count - 1);
            Debug.Log("returnCall.callStack= " + c.file + "/" + c.index + "/" + callStack.Count);
            return c;
        }

        /// <summary>
        /// True while at least one return point is on the stack.
        /// </summary>
        public bool IsEnableCallStack {
            get {
                return callStack.Count > 0;
            }
        }
    }

    #endregion
}
