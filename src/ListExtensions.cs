using System;
using System.Collections.Generic;

/// <summary>
/// リストを生成するための、static メソッドの集まりです。
/// using System.Collections.Generic とセットで使いましょう。
/// </summary>
/// <example>
/// using System.Collections.Generic;
/// 
/// var list_0 = ListExtensions.Args(0, 10, 20);
/// var list_1 = ListExtensions.New(100, 8);
/// var list_2 = ListExtensions.Copy(list_0);
/// </example>
static class ListExtensions
{
	/// <summary>
	/// 与えられた引数を要素とする List を返します。
	///
	/// var list11 = ListExtensions.Args(100, 200, 300, 400);
	/// </summary>
	public static List<T> Args<T>(params T[] args)
	{
		var list = new List<T>();

		for (int i = 0; i < args.Length; i++)
		{
			list.Add(args[i]);
		}

		return list;
	}

	/// <summary>
	/// 与えられた要素数 cnt, 値 n を元に List を作ります。
	///
	/// var list = ListExtensions.Count(3, 7);
	/// // list は 3件で中身は全て 7
	/// </summary>
	public static List<T> Count<T>(int cnt, T n)
	{
		// A cnt of zero or less gives an empty list. The same n goes into every slot, so for
		// reference types all elements are one object.
		var list = new List<T>();

		for (int i = 0; i < cnt; i++)
		{
			list.Add(n);
		}

		return list;
	}

	/// <summary>
	/// ListExtensions.Count と同じです。
	///
	/// var list = ListExtensions.New(7, 3);
	/// // list は 3件で中身は全て 7
	/// </summary>
	public static List<T> New<T>(T n, int cnt)
	{
		// Arguments come in the reverse order from Count: value first, then count.
		return Count(cnt, n);
	}

	/// <summary>
	/// list を複製して新しい List を作ります。
	///
	/// var list21 = ListExtensions.Copy(list20);
	/// </summary>
	public static List<T> Copy<T>(this IList<T> list)
	{
		// Shallow copy: elements are copied as they are, so reference types share their objects
		// with the source.
		var result = new List<T>();

		for (int i = 0; i < list.Count; i++)
		{
			result.Add(list[i]); // いちいち new しない
		}

		return result;
	}

	/// <summary>
	/// list の 先頭から cnt 件で新しい List を作ります。
	///
	/// var list21 = ListExtensions.Copy(list20, 1);
	/// </summary>
	public static List<T> Copy<T>(IList<T> list, int cnt)
	{
		// cnt is capped at the list length, e.g. Copy([1,2], 5) gives [1,2]. A negative cnt gives
		// an empty list.
		cnt = cnt > list.Count ? list.Count : cnt;
		var result = new List<T>();

		for (int i = 0; i < cnt; i++)
		{
			result.Add(list[i]); // いちいち new しない
		}

		return result;
	}

}
