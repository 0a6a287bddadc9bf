/*
 * Base for classes whose public instance methods are called by a text name such as "Name" or
 * "Name(a,b)". ParseFunction splits the text, FindMethod picks a public instance method of the
 * runtime type by name and argument count, and CallFunction fills the parameters in three steps:
 * first the literal arguments converted by ToValue, then context objects by type, then defaults.
 * The two flag initialisers are empty virtual hooks.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 名前で呼ばれるイベント関数を持つクラスの基底
	/// 関数は「名前」または「名前(引数,引数)」の文字列で指定する
	/// </summary>
	public class EventClassBase
	{
		/// <summary>
		/// イベントの呼ばれ方
		/// </summary>
		public enum EventType
		{
			/// <summary> ファイル読込時 </summary>
			Load,
			/// <summary> カット実行前 </summary>
			Pre,
			/// <summary> 選択肢決定時 </summary>
			Select,
		}

		/// <summary>
		/// システムフラグの初期化
		/// </summary>
		public virtual void InitializationSystemFlags(DataFlagSet Flg, SystemDataSet dat)
		{
		}

		/// <summary>
		/// ユーザーフラグの初期化
		/// </summary>
		public virtual void InitializationUserFlags(DataFlagSet Flg, UserDataSet dat)
		{
		}

		/// <summary>
		/// その名前の公開関数があるか
		/// </summary>
		public bool HasFunction(string func)
		{
			string[] args;
			return FindMethod(ParseFunction(func, out args), args) != null;
		}

		/// <summary>
		/// 名前の公開関数を呼ぶ
		/// 「名前(引数,…)」の引数は関数の引数の型に変換して先頭から渡し、
		/// 残りの引数には context のうち型の合うものを順に渡す
		/// </summary>
		/// <returns>関数の戻り値（voidならnull）</returns>
		public object CallFunction(string func, params object[] context)
		{
			string[] args;
			string name = ParseFunction(func, out args);
			MethodInfo method = FindMethod(name, args);
			if (method == null)
			{
				Debug.LogWarning(GetType().Name + "." + name + " は見つかりません");
				return null;
			}

			ParameterInfo[] ps = method.GetParameters();
			object[] values = new object[ps.Length];
			// Marks each context value once it is used, so one object never fills two parameters.
			bool[] used = new bool[context != null ? context.Length : 0];
			for (int i = 0; i < ps.Length; i++)
			{
				Type t = ps[i].ParameterType;
				// Literal arguments fill the leading parameters. Example: "Give(3)" on Give(int n,
				// DataFlagSet f) gives n = 3, and f comes from the first DataFlagSet in context.
				if (args != null && i < args.Length)
				{
					values[i] = ToValue(args[i], t);
					continue;
				}
				int c = 0;
				for (; c < used.Length; c++)
				{
					// A null context value can only fill a reference-type parameter; a non-null
					// one must be an instance of the parameter type.
					if (!used[c] && (context[c] == null ? !t.IsValueType : t.IsInstanceOfType(context[c])))
					{
						break;
					}
				}
				if (c < used.Length)
				{
					used[c] = true;
					values[i] = context[c];
				}
				else if (ps[i].HasDefaultValue)
				{
					values[i] = ps[i].DefaultValue;
				}
				else
				{
					// With no argument, context match or declared default, a value type gets its
					// zero value and a reference type gets null.
					values[i] = t.IsValueType ? Activator.CreateInstance(t) : null;
				}
			}
			// An exception thrown inside the called method comes out wrapped in a
			// TargetInvocationException.
			return method.Invoke(this, values);
		}

		/// <summary>
		/// 「名前(引数,…)」を名前と引数に分ける
		/// </summary>
		static string ParseFunction(string func, out string[] args)
		{
			args = null;
			func = func.Trim();
			int open = func.IndexOf('(');
			if (open < 0)
			{
				return func;
			}
			int close = func.LastIndexOf(')');
			// A missing ')' takes everything after '(': "Foo(1, 2" gives "1" and "2". "Foo()"
			// gives an empty array, which matches a method with no parameters.
			string inner = func.Substring(open + 1, (close > open ? close : func.Length) - open - 1).Trim();
			args = inner.Length > 0 ? inner.Split(',') : new string[0];
			for (int i = 0; i < args.Length; i++)
			{
				args[i] = args[i].Trim();
			}
			return func.Substring(0, open).Trim();
		}

		/// <summary>
		/// 名前の公開関数（引数があれば数の合うもの）
		/// </summary>
		MethodInfo FindMethod(string name, string[] args)
		{
			MethodInfo hit = null;
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.Name != name)
				{
					continue;
				}
				// With no parentheses, args is null and the first method with the name is taken
				// whatever its parameters. With parentheses, a matching parameter count wins, and
				// otherwise the first method with the name is the fallback.
				if (args == null || m.GetParameters().Length == args.Length)
				{
					return m;
				}
				if (hit == null)
				{
					hit = m;
				}
			}
			return hit;
		}

		static object ToValue(string s, Type t)
		{
			if (t == typeof(string))
			{
				return s;
			}
			if (t.IsEnum)
			{
				return Enum.Parse(t, s);
			}
			// Invariant culture makes "1.5" parse the same on every locale. Text that cannot be
			// converted throws.
			return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}
	}
}
