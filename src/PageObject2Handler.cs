/*
 * Tracks the current page and page count for a thumbnail view, copies them to a ValueControl in
 * any frame where they differ, and raises m_OnClick after every page move.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using CoreSystem;
using CoreSystem.Expander;

/// <summary>
/// Page object2 handler.
/// サムネイルビューの送り機能
/// </summary>
public class PageObject2Handler : CoreMonoBehaviour
{
	//UIページ数
	[SerializeField,SetComponent("Image/Page")] private ValueControl	pageText;
	//表示ページ
	public int							pages;
	//総表示ページ
	public int							pageMax;
	[Serializable]
		public class PageObjectEvent : UnityEngine.Events.UnityEvent<int, int> {}
	public PageObjectEvent			m_OnClick = new PageObjectEvent();

	void Start()
	{
	}

	void Update()
	{
		if ( pageText.value1 != pages || pageText.max1 != pageMax ) {
			pageText.Set ( pages, pageMax );		
		}
	}

	public void SetPage(int n, int m)
	{
		pages = n;
		pageMax = m;
    }

	public void pageMove(int n)
	{
		//増減の場合
		if ( -999 < n && n < 999)
		{
			pages += n;
			if( pages < 0 ) {
				pages = 0;
			}
			if( pages > pageMax ) {
				pages = pageMax;
			}
		}
		else if(n > 0)
		{
			//最大
			pages = pageMax;
		}
		else
		{
			//最小
			pages = 0;
		}

		m_OnClick.Invoke(pages,pageMax);
    }
	
}
