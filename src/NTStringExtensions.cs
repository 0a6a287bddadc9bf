using UnityEngine;
using System.Collections.Generic;

//==============================================================================
// String extensions.
//------------------------------------------------------------------------------
public static class MyStringExtensions {
	//==========================================================================
	/// <summary>
	/// Checks that the string consists only of entries of the list.
	/// </summary>
	/// <param name="st">String to check</param>
	/// <param name="lst">Allowed strings</param>
	/// <returns>String</returns>
	//--------------------------------------------------------------------------
	public static string NTCheckStr(this string st, List<string> lst) {
		return NTCheckStr(st, lst, true);
	}
	//==========================================================================
	/// <summary>
	/// Checks that the string consists only of entries of the list.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <param name="multiFlg">Allow several entries</param>
	/// <returns></returns>
	//--------------------------------------------------------------------------
	public static string NTCheckStr(this string st, List<string> lst, bool multiFlg) {
		// Entries are removed from a working copy in list order, so an earlier entry can eat part
		// of a later one. With {"a","ab"} and "ab", "a" leaves "b", and "ab" never matches.
		string result = st;
		if (!string.IsNullOrEmpty(st)) {
			int tempLength;		// length before removal
			int chkCnt = 0;		// number of matched entries
			foreach (string chkStr in lst) {
				tempLength = result.Length;
				result = result.Replace(chkStr, string.Empty);
				if (result.Length < tempLength) {
					// Removed characters divided by entry length give the occurrences. Removing
					// "ab" from "abab" takes 4 characters, so 4/2 = 2. An empty entry makes
					// Replace throw.
					chkCnt += (tempLength - result.Length) / chkStr.Length;
				} // if
				// Everything is used up, so the remaining entries cannot match.
				if (result.Length == 0) break;
			} // foreach
			// characters left over or nothing matched: log the invalid characters
			if (chkCnt == 0 || result.Length > 0) {
				string dispSt;
				string retSt = string.Empty;
				for (int i = 0; i < st.Length; i++) {
					dispSt = st.Substring(i, 1);
					// A character is marked if it still occurs in the leftover. Every copy of it
					// in st is marked, even copies an entry used. With {"ab"} and "abb", both b's
					// turn red.
					if (result.Length != result.Replace(dispSt, string.Empty).Length) {
						retSt = retSt + "<color=red>" + dispSt + "</color>";
					} else {
						retSt = retSt + dispSt;
					}
				}
				Debug.Log("<color=yellow>！！\u3000無効文字あり</color>  st = " + retSt);
			} else if (multiFlg == false && chkCnt > 1) {
				Debug.Log("<color=yellow>単一チェックで複数設定されていた</color>  st = " + st);
			} // else
		} else {
			st = string.Empty;
		} // if
		// Returns the input unchanged, or empty for null. The check only logs.
		return st;
	}
	//==========================================================================
	/// <summary>
	/// Checks that the string consists only of entries of the list and returns an error text.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <param name="multiFlg">Allow several entries</param>
	/// <param name="strcnt">Maximum count, 0 or less = no limit</param>
	/// <param name="nlFlg">null or empty is allowed</param>
	/// <returns>String</returns>
	//--------------------------------------------------------------------------
	public static string NTCheckStrErrDisp(this string st, List<string> lst, bool multiFlg, int strcnt, bool nlFlg) {
		// Returns st unchanged when it passes. Otherwise it returns a rich-text message. Null or
		// empty input comes back as is when nlFlg is true.
		string result = st;
		string strdata = st;
		int tempLength;		// length before removal
		int chkCnt = 0;		// number of matched entries
		List<string> dispList = new List<string>();
		if (!string.IsNullOrEmpty(st)) {
			foreach (string chkStr in lst) {
				tempLength = result.Length;
				result = result.Replace(chkStr, string.Empty);
				if (result.Length < tempLength) {
					chkCnt += (tempLength - result.Length) / chkStr.Length;
					dispList.Add(chkStr);
				} // if
				if (result.Length == 0) break;
			} // foreach
			// characters left over or nothing matched: mark the invalid characters
			if (chkCnt == 0 || result.Length > 0) {
				string dispSt;
				string retSt = string.Empty;
				for (int i = 0; i < st.Length; i++) {
					dispSt = st.Substring(i, 1);
					if (result.Length != result.Replace(dispSt, string.Empty).Length) {
						retSt = retSt + "<color=red>" + dispSt + "</color>";
					} else {
						retSt = retSt + dispSt;
					}
				}
				st = "<color=yellow>無効文字あり</color>  st = " + retSt;
			} else if (multiFlg == false && chkCnt > 1) {
				// dispList[0] is the first list entry that matched, not the first text in st.
				// Everything after its length is marked red.
				string spData = st.Substring(dispList[0].Length);
				string tmpSt = st.Substring(0, dispList[0].Length);
				tmpSt = tmpSt + "<color=red>" + spData + "</color>";
				st = "<color=yellow>単一チェックで複数設定されていた</color>  st = " + tmpSt;
			} else if (strcnt > 0 && chkCnt > strcnt) {
				// strcnt is compared with the entry count but splits st by character position. The
				// two agree only for one-character entries. Each entry is at least one character,
				// so st is longer than strcnt here.
				string spData = st.Substring(strcnt);
				string tmpSt = st.Substring(0, strcnt);
				tmpSt = tmpSt + "<color=red>" + spData + "</color>";
				st = "<color=yellow>指定文字数 " + strcnt + " をオーバーしている</color>\u3000st = " + tmpSt;
			} // else if
		} else if (nlFlg == false) {
			st = "<color=yellow>文字が設定されていません</color>";
		}
		return st;
	}
	//==========================================================================
	/// <summary>
	/// Returns whether the string contains any of the arguments.
	/// </summary>
	/// <param name="st"></param>
	/// <returns>true if contained</returns>
	//--------------------------------------------------------------------------
	public static bool NTCompareStr(this string st, params string[] args) {
		// True if any non-empty argument occurs. Null or empty arguments, or no arguments, give
		// false.
		bool result = false;
		foreach (string checkStr in args) {
			if (NTCountStr(st, checkStr) > 0) {
				result = true;
				break;
			}
		} // foreach
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Counts the characters taken up by the argument in the string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="cst"></param>
	/// <returns>Character count</returns>
	//--------------------------------------------------------------------------
	public static int NTCountStr(this string st, string cst) {
		string work = st;
		int result = 0;
		if (st != null && st != string.Empty && cst != null && cst != string.Empty) {
			// Counts removed characters, not occurrences. Counting "aa" in "aaaa" gives 4. Null or
			// empty on either side gives 0.
			result = (st.Length - work.Replace(cst, string.Empty).Length);
		}
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Counts the characters taken up by the arguments in the string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="args"></param>
	/// <returns>Character count</returns>
	//--------------------------------------------------------------------------
	public static int NTCountStr(this string st, params string[] args) {
		int result = 0;
		if (!string.IsNullOrEmpty(st)) {
			foreach (string checkStr in args) {
				// Each argument is counted against the whole of st. Overlapping arguments count
				// the same characters twice.
				result += NTCountStr(st, checkStr);
			}
		}
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Counts the occurrences of each list entry in the string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <returns>Count per list entry</returns>
	//--------------------------------------------------------------------------
	public static List<int> NTGetStrListIndex(this string st, List<string> lst) {
		List<bool> chkFlg = new List<bool>();
		for (int i = 0; i < lst.Count; i++) chkFlg.Add(true);
		return NTGetStrListIndexProc(st, lst, chkFlg);
	}
	//==========================================================================
	/// <summary>
	/// Counts the occurrences of each list entry in the string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <param name="lstcnt"></param>
	/// <returns>Count per list entry</returns>
	//--------------------------------------------------------------------------
	public static List<int> NTGetStrListIndex(this string st, List<string> lst, List<int> lstcnt) {
		List<bool> chkFlg = new List<bool>();
		for (int i = 0; i < lst.Count; i++) {
			// lstcnt needs at least lst.Count entries. A value of 0 or less skips that list entry.
			if (lstcnt[i] > 0) {
				chkFlg.Add(true);
			} else {
				chkFlg.Add(false);
			}
		}
		return NTGetStrListIndexProc(st, lst, chkFlg);
	}
	//==========================================================================
	/// <summary>
	/// Counts the occurrences of each list entry in the string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <param name="chkflg"></param>
	/// <returns>Count per list entry</returns>
	//--------------------------------------------------------------------------
	private static List<int> NTGetStrListIndexProc(string st, List<string> lst, List<bool> chkflg) {
		// Unlike NTCountStr, each result is an occurrence count. The result always has lst.Count
		// entries, all 0 for null or empty st.
		string work = st;
		int tmpLength;
		List<int> result = new List<int>();
		for (int loop = 0; loop < lst.Count; loop++) {
			result.Add(0);
		}
		if (st != null && st != string.Empty) {
			for (int loop = 0; loop < lst.Count; loop++) {
				// Entries are removed in order from one working copy. Skipped entries stay in it,
				// and once it is empty the rest stay 0.
				if (work.Length > 0 && chkflg[loop]) {
					tmpLength = work.Length;
					work = work.Replace(lst[loop], string.Empty);
					if (work.Length < tmpLength) {
						result[loop] = (tmpLength - work.Length) / lst[loop].Length;
					} // if
				} // if
			} // for
		} else {
			st = string.Empty;
		} // if else
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Returns whether the string is an entry of the list.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="lst"></param>
	/// <returns>true if found</returns>
	//--------------------------------------------------------------------------
	public static bool NTSearchStrList(this string st, List<string> lst) {
		bool result = false;
		if (!string.IsNullOrEmpty(st)) {
			// st is non-null here, so Find returns null only when nothing matches.
			if (lst.Find((string str) => { return str == st; }) != null) {
				result = true;
			} // if
		} // if
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Returns the index of the n-th occurrence of the search string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="searchSt">String to search</param>
	/// <param name="searcStratIndex">Start index</param>
	/// <param name="searchCnt">Occurrence number</param>
	/// <returns>Index, -1: not found</returns>
	//--------------------------------------------------------------------------
	public static int NTCountIndexOf(this string st, string searchSt, int searcStratIndex, int searchCnt) {
		int result = -1;
		if (!string.IsNullOrEmpty(st)) {
			// A count of 0 or less returns 0 whatever searchSt is. Null or empty st returns -1.
			if (searchCnt > 0)  {
				int searchStLength = searchSt.Length;
				int startIndex = searcStratIndex;
				int searchcounter = searchCnt;
				do {
					if ((result = st.IndexOf(searchSt, startIndex)) > -1) {
						if (--searchcounter <= 0) break;
						// The next search starts after the whole match, so overlaps are not
						// counted. The 2nd "aa" in "aaa" gives -1.
						startIndex = result + searchStLength;
					} // if
				} while (result >= 0);
			} else {
				result = 0;
			} // else
		} // if
		return result;
	}
	//==========================================================================
	/// <summary>
	/// Returns the index of the n-th occurrence of the search character.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="searchSt">Character to search</param>
	/// <param name="searcStratIndex">Start index</param>
	/// <param name="searchCnt">Occurrence number</param>
	/// <returns>Index, -1: not found</returns>
	//--------------------------------------------------------------------------
	public static int NTCountIndexOf(this string st, char searchSt, int searcStratIndex, int searchCnt) {
		return NTCountIndexOf(st, searchSt.ToString(), searcStratIndex, searchCnt);
	}
	//==========================================================================
	/// <summary>
	/// Replaces the text after the n-th occurrence of the search string with the insert string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="searchSt">String to search</param>
	/// <param name="searcStratIndex">Start index</param>
	/// <param name="searchCnt">Occurrence number</param>
	/// <param name="insertSt">String to insert</param>
	/// <returns>Resulting string</returns>
	//--------------------------------------------------------------------------
	public static string NTInsertCountIndexOf(this string st, string searchSt, int searcStratIndex, int searchCnt, string insertSt) {
		int startIndex = NTCountIndexOf(st, searchSt, searcStratIndex, searchCnt);
		string tmpSt = st;
		// Returns st unchanged when the occurrence is not found.
		if (startIndex > -1) {
			// The text is replaced up to the next occurrence, or to the end if there is none.
			// searcStratIndex applies to both lookups.
			int tmpIndex = NTCountIndexOf(st, searchSt, searcStratIndex, searchCnt + 1);
			int tmpcnt = (tmpIndex > -1 ? (tmpIndex - startIndex -1) : st.Length - startIndex - 1);
			if (tmpIndex < 0) tmpIndex = st.Length;
			if (searchCnt == 0) {
				// With count 0 the text before the first occurrence is replaced. "a,b,c" with ",",
				// 0 and "X" gives "X,b,c". Count 1 gives "a,X,c", and count 2 gives "a,b,X".
				tmpSt = tmpSt.Substring(0, startIndex) + insertSt + tmpSt.Substring(tmpIndex, (st.Length - tmpIndex));
			} else {
				tmpSt = tmpSt.Substring(0, startIndex) + searchSt + insertSt + tmpSt.Substring(tmpIndex, (st.Length - tmpIndex));
			}
		}
		return st = tmpSt;
	}
	//==========================================================================
	/// <summary>
	/// Replaces the text after the n-th occurrence of the search character with the insert string.
	/// </summary>
	/// <param name="st"></param>
	/// <param name="searchSt">Character to search</param>
	/// <param name="searcStratIndex">Start index</param>
	/// <param name="searchCnt">Occurrence number</param>
	/// <param name="insertSt">String to insert</param>
	/// <returns>Resulting string</returns>
	//--------------------------------------------------------------------------
	public static string NTInsertCountIndexOf(this string st, char searchSt, int searcStratIndex, int searchCnt, string insertSt) {
		return NTInsertCountIndexOf(st, searchSt.ToString(), searcStratIndex, searchCnt, insertSt);
	}
}
//==============================================================================
