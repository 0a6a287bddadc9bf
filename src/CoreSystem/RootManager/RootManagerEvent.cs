using System;
using System.Collections.Generic;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// RootManagerにノードイベントのクラスとして登録する目印（GameStarter.SetClassData）
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RootManagerEventAttribute : Attribute
	{
	}

	/// <summary>
	/// ノードイベントの基底
	/// ノードの events / postEvents に書かれた公開関数が名前で呼ばれる
	/// </summary>
	public class RootManagerEvent : RootManagerEventBase
	{
		/// <summary> ユーザーデータ </summary>
		protected UserDataSet _userData
		{
			get { return UserDataSet.Save; }
		}

		/// <summary> ユーザーフラグ </summary>
		protected DataFlagSet _Flg
		{
			get { return GameDataSaveSet.Instance.userControlDataSet.Flg; }
		}

		/// <summary> ノードを出るときのタグ（GoNodeの引数） </summary>
		protected string _tag
		{
			get { return RootManager.Instance != null ? RootManager.Instance.tag : string.Empty; }
		}

		/// <summary> 行き先の指定（SetGoNode / SetGoNodeGuid）があれば1 </summary>
		protected int _return
		{
			get { return RootManager.Instance != null && RootManager.Instance.IsJump ? 1 : 0; }
		}

		/// <summary>
		/// フラグ管理のクリア
		/// </summary>
		public virtual void ClearUserFlags()
		{
		}

		/// <summary>
		/// パラメータを名前で渡す（ユーザーフラグ）
		/// </summary>
		public virtual void ParameterSetter(Dictionary<string, object> pam)
		{
			foreach (string key in _Flg.Keys)
			{
				if (!pam.ContainsKey(key))
				{
					pam.Add(key, _Flg[key]);
				}
			}
		}

		/// <summary>
		/// 名前で受けたパラメータを戻す（ユーザーフラグ）
		/// </summary>
		public virtual void ParameterGetter(string name, object value)
		{
			if (_Flg.ContainsKey(name))
			{
				_Flg[name] = value;
			}
		}

		/// <summary>
		/// 起動時、最初のノードの直前
		/// </summary>
		public virtual int OnNodeInitEvent()
		{
			return -1;
		}

		/// <summary>
		/// ノードに入るとき（ノードのイベント関数の前）
		/// </summary>
		public virtual int OnNodePreEvent()
		{
			return -1;
		}

		/// <summary>
		/// ノードを出るとき（後始末）
		/// </summary>
		public virtual int OnNodePostEvent()
		{
			return -1;
		}

		/// <summary>
		/// ノードを出るときのタグ処理（後始末の前）
		/// 1を返すと後始末を飛ばす
		/// </summary>
		public virtual int OnTagEventPre()
		{
			return 0;
		}

		/// <summary>
		/// ノードを出るときのタグ処理（後始末の後）
		/// SetGoNodeなどで行き先を決めたら1
		/// </summary>
		public virtual int OnTagEventPost()
		{
			return _return;
		}

		/// <summary>
		/// 1を返すとノードのBGM設定を使わない（イベント側で鳴らす）
		/// </summary>
		public virtual int OnBgmOverride()
		{
			return 0;
		}

		/// <summary>
		/// タグ列（"a;b;"）に key があるか
		/// </summary>
		protected bool IsTags(string tag, string key)
		{
			if (string.IsNullOrEmpty(tag) || string.IsNullOrEmpty(key))
			{
				return false;
			}
			string k = key.TrimEnd(';');
			foreach (string t in tag.Split(';'))
			{
				if (t.Trim() == k)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 今のノードを出たら、file の name というノードへ進む
		/// </summary>
		protected void SetGoNode(string name, string file)
		{
			RootManager.Instance.SetJump(RootManager.Instance.FindGuid(name, file));
		}

		/// <summary>
		/// 今のノードを出たら guid のノードへ進む
		/// </summary>
		protected void SetGoNodeGuid(string guid)
		{
			RootManager.Instance.SetJump(guid);
		}

		/// <summary>
		/// 今のノードを branch で出るとき、かわりに select の分岐へ進む
		/// </summary>
		protected void SetSelectGoNode(string select, string branch)
		{
			RootManager.Instance.SetSelect(select, branch);
		}
	}
}
