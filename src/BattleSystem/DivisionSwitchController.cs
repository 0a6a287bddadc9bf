using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem
{
	public class DivisionSwitchController : MonoBehaviour
	{
		public List<Image> icons;

		// Start is called before the first frame update
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// ic must hold at least icons.Count sprites; extra sprites are ignored.
		/// </summary>
		public void SetIconImage(List<Sprite> ic)
		{
			for (int i = 0; i < icons.Count; i++)
			{
				icons[i].sprite = ic[i];
			}
		}
	}
}
