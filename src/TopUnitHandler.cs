/*
 * Fills a 40-slot strip with leader icons of every positioned division. Enemies fill from slot 0
 * upward and players from slot 39 downward, and unused slots are hidden.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Behaviour;
using CoreSystem.Expander;

using TMPro;
using DG.Tweening;
using DataSet;

	public class TopUnitHandler : CoreSystem.CoreMonoBehaviour
	{
		[SerializeField]
		[SetComponent("panel/Icon{0}",40)]
		UnityEngine.UI.Image[]	_Icons;

		void Start ()
		{
		}
		
		void Update ()
		{
		}

		public void DrawUpdate()
		{
			List<DataSet.DivisionData> playerDiv	= UserDataSet.Save.divisions.player.FindAll(a=>a.IsPosition == true);
			List<DataSet.DivisionData> enemyDiv		= UserDataSet.Save.divisions.enemy.FindAll(a=>a.IsPosition == true);

			int[]				hData	= new int[40];
			DataSet.DivisionData[]	iData	= new DataSet.DivisionData[40];

			for( int i = 0, j = 0; i < 40; i++, j++ )
			{
				if( i < enemyDiv.Count )
				{
					iData[j]	= enemyDiv[i];
					hData[j]	= 2;
				}
			}

			// Players are written second, so if both sides together exceed 40, a player overwrites
			// the enemy in a shared slot.
			for( int i = 0, j = 39; i < 40; i++, j-- )
			{
				if( i < playerDiv.Count )
				{
					iData[j]	= playerDiv[i];
					hData[j]	= 1;
				}
			}

			for( int i = 0, j = 0; i < 40; i++, j++ )
			{
				if( hData[j] > 0 )
				{
					_Icons[j].gameObject.SetActive(true);
					DataSet.UnitData ud	= iData[j].GetLeaderUnit();
					if( ud != null )
					{
						string		lname	= "unitresource@bfs{0}:ic{0}".Params( ud.image1[0] );
						AssetLoad.UpdateImage(_Icons[j],lname);
						// Enemy icons are mirrored with x scale -1. For example, 3 enemies and 2
						// players give mirrored slots 0 to 2 and normal slots 39 and 38.
						_Icons[j].rectTransform.localScale	= ( hData[j] == 2 ) ? new Vector3( -1, 1, 1 ) : new Vector3( 1, 1, 1 );
					}
				}
				else
				{
					_Icons[j].gameObject.SetActive(false);
				}
			}
			
		}
	}
