/*
 * Drives a row of up to ten page buttons and a percentage label. SetInitPages works out the page
 * count from an item count at 36 per page and stores a callback. A page button press records the
 * page, reports it through the callback, and makes that one button non-interactable while the
 * others stay interactable.
 */
using UnityEngine;
using CoreSystem.Expander;
using CoreSystem;

public class ExtraPageHandler : CoreSystem.CoreMonoBehaviour
{
	[SerializeField]
	[SetComponent("Pages/Button{0}", 10)]
	ButtonExpander [] _pages;
	[SerializeField]
	[SetComponent("par")]
	ValueControl _par;
	[SerializeField]
	[SetComponent("title")]
	ValueControl _title;
	public int maxPage;
	public int nowPage;
	public float maxCount;
	public float nowCount;

	System.Action<int> _action;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void SetInitPages(int cn, float co, float mx , System.Action<int> ac)
	{
		maxCount = mx;
		nowCount = co;
		// For example, 80 items give ceil(80/36) = 3 pages, so buttons 0 to 2 are shown; above 360
		// items, the loop still shows at most ten.
		maxPage = Mathf.CeilToInt(cn / (float)36);
		nowPage = 0;
		Debug.Log("SetInitPages {0}/{1}".Params(maxPage , cn));
		for(int i = 0 ; i < 10 ; i++)
		{
			_pages[i].gameObject.SetActive((i < maxPage ));
		}
		_action = ac;
		_title.text = string.Empty;
		UpdatePages();
	}
	public void SetPages(ButtonEventData e)
	{
		nowPage = e.buttonIndex;
		_action(nowPage);
		UpdatePages();
	}
	public void SetPages(int n)
	{
		nowPage = n;
		UpdatePages();
	}
	public void UpdatePages()
	{
		// The cast truncates, so nowCount 1 and maxCount 3 give 33.
		_par.value1 = (int)(nowCount / maxCount * 100d);
		for(int i = 0 ; i < _pages.Length;i++)
		{
			_pages[i].interactable = (i != nowPage); 
		}
	}
	public void SetInfomation(string nm)
	{
		_title.text = nm;
	}
}
