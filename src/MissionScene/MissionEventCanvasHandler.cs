using UnityEngine;

using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.Behaviour;

using DataSet;

namespace MissionScene {
	/// <summary>
	/// Only binds the QuestTitle value control; it has no per-frame logic.
	/// </summary>
	public class MissionEventCanvasHandler : ComponentsBase 
	{
		/// <summary>
		/// quest
		/// </summary>
		[SerializeField]
		[SetComponent("QuestTitle")]
		ValueControl _questTitle;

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
	}
}
