/*
 * Holds the player and enemy unit rosters as serializable lists and runs turn upkeep on them.
 * CreateUnitData builds the player roster from the unit definitions, UpdateSet re-links each unit
 * to its definition by id, and TurnEnd applies player healing and experience from force resources
 * plus an enemy heal scaled by difficulty and turn. Lookups either search by a unit's index field
 * or return new dictionaries keyed by index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DataSet
{
	[DataContract]
	public class UnitDataControl : DataSetBase
	{


		[DataMember]
		List<UnitData> _player;
		[DataMember]
		List<UnitData> _enemy;



		public UnitDataControl( )
		{
			this._player = new List<UnitData>( );
			this._enemy = new List<UnitData>( );
		}


		public UnitDataControl( UnitDataControl dat )
		{
			this.Set( dat );
		}


		[IgnoreDataMember]
		public List<UnitData> player
		{
			// Recreates the list on read when it is null, because data contract deserialization
			// does not run the constructor and may leave the field null.
			get{ return( this._player = this._player ?? new List<UnitData>( ) ); }
			set{ this._player = value; }
		}

		[IgnoreDataMember]
		public List<UnitData> enemy
		{
			get{ return( this._enemy = this._enemy ?? new List<UnitData>( ) ); }
			set{ this._enemy = value; }
		}


		/// <summary>
		/// Replaces both lists with new lists of UnitData objects built by the copy constructor, so
		/// this control and dat do not share lists or unit objects.
		/// </summary>
		public void Set( UnitDataControl dat )
		{
			this._player = new List<UnitData>( );
			foreach( UnitData ud in dat._player )
			{
				this._player.Add( new UnitData( ud ) );
			}

			this._enemy = new List<UnitData>( );
			foreach( UnitData ud in dat._enemy )
			{
				this._enemy.Add( new UnitData( ud ) );
			}
		}


		/// <summary>
		/// Units whose id has no definition in unitDS keep their current state, and nothing changes
		/// when unitDS is null.
		/// </summary>
		public void UpdateSet( )
		{
			if( unitDS != null )
			{
				foreach( UnitData ud in this._player )
				{
					UnitDataSet uds = unitDS.Find( ( a ) => a.id == ud.id );
					if( uds != null )
					{
						ud.UpdateSet( uds );
					}
				}

				foreach( UnitData ud in this._enemy )
				{
					UnitDataSet uds = unitDS.Find( ( a ) => a.id == ud.id );
					if( uds != null )
					{
						ud.UpdateSet( uds );
					}
				}
			}
		}


		public void RestoreSkills( )
		{
		}


		/// <summary>
		/// When two players share an index, the later one in the list wins, because the indexer
		/// overwrites the entry instead of throwing.
		/// </summary>
		public Dictionary<int, UnitData> GetPlayerDic( )
		{
			Dictionary<int, UnitData> udd = new Dictionary<int, UnitData>();
			foreach( UnitData ud in this._player )
			{
				udd[ud.index] = ud;
			}

			return udd;
		}


		public Dictionary<int, UnitData> GetEnemyDic( )
		{
			Dictionary<int, UnitData> udd = new Dictionary<int, UnitData>();
			foreach( UnitData ud in this._enemy )
			{
				udd[ud.index] = ud;
			}

			return udd;
		}


		/// <summary>
		/// An argument of 1 selects the player dictionary; any other value, including 0, selects
		/// the enemy one.
		/// </summary>
		public Dictionary<int, UnitData> GetDic( int n )
		{
			if( n == 1 ) return GetPlayerDic( );
			return GetEnemyDic( );
		}


		/// <summary>
		/// Only the player roster is rebuilt, one unit per definition in definition order, each
		/// with EnemyDivision false; the enemy list is left as it is.
		/// </summary>
		public void CreateUnitData( LDUnitDataSet u )
		{
			float time_start = 0f;
			float time_end = 0f;
			
			time_start = Time.realtimeSinceStartup;
			Debug.Log( "CreateUnitData() Start  =  " +  ( time_end ) );

			player.Clear( );

			for( int i = 0; i < u.Count; i++ )
			{
				UnitData ud = new UnitData( u[i] );
				ud.EnemyDivision = false;
				player.Add( ud );
			}

			time_end = Time.realtimeSinceStartup;
			Debug.Log( "CreateUnitData() End  =  " +  ( time_end - time_start ) );
		}


		public UnitData GetPlayer( int index )
		{
			return this._player.Find( ( a ) => a.index == index );
		}

		/// <summary>
		/// Unlike GetPlayer, the argument is a list position rather than the index field, so an
		/// out-of-range value throws.
		/// </summary>
		public UnitData GetEnemy( int index )
		{
			return this._enemy[index];
		}

		/// <summary>
		/// Takes the first twelve entries by list position, so the player list must hold at least
		/// twelve.
		/// </summary>
		public List<UnitData> GetEnabledPlayer()
		{
			List<UnitData> udd = new List<UnitData> ();
			for (int i = 0; i < 12; i++)
			{
				udd.Add ( this._player [i] );
			}
			return udd;
		}


		public void DefectUnit( int idx )
		{
		}


		public void ExecCallStatusSkillAll( )
		{
		}


		int Diff
		{
			get
			{
				return gameD.difficulty;
			}
		}
		
		/// <summary>
		/// Adds a difficulty base to the square root of the turn times a difficulty coefficient, so
		/// difficulty must be a valid index into both arrays: with base 10 and coefficient 2.5 at
		/// turn 16 this is 10 + (int)(4 × 2.5) = 20.
		/// </summary>
		public int HealEnemy
		{
			get
			{
				DOUBLE n = (float)gameD.turn;
				return ExtraConstants.AUTOHEAL_BASE_ENEMY[Diff] + (int)( n.Sqrt * ExtraConstants.AUTOHEAL_COEF_ENEMY[Diff] );
			}
		}
		
		/// <summary>
		/// Only players whose release equals 1 are healed and given experience; all others are
		/// skipped.
		/// </summary>
		public void HealExp( int hpadd, int expadd )
		{
			for( int i = 0; i < player.Count; i++ )
			{
				if( player[i].release == 1 )
				{
					
					player[i].Heal( hpadd );
					player[i].AddExp( expadd );
				
				}
			}
		}
		public void HealP( DOUBLE per )
		{
			for( int i = 0; i < player.Count; i++ )
			{
				if( player[i].release == 1 )
				{
					player[i].Heal( per );
				}
			}
		}

		public void HealP( int per )
		{
			for( int i = 0; i < player.Count; i++ )
			{
				if( player[i].release == 1 )
				{
					player[i].Heal( per );
				}
			}
		}
		
		/// <summary>
		/// Every enemy is healed; unlike the player heals, there is no release check.
		/// </summary>
		public void HealE( int add )
		{
			for( int i = 0; i < enemy.Count; i++ )
			{
				enemy[i].Heal( add );
			}
		}



		/// <summary>
		/// Sums the cost of each released player for the given ratio, giving 0 when no player is
		/// released.
		/// </summary>
		public int GetHealthCost( DOUBLE per )
		{
			int ret = 0;
			for (int i = 0; i < player.Count; i++)
			{
				if (player[i].release == 1)
				{
					ret += player[i].GetHealthCost( per );
				}
			}
			return ret;
		}




		/// <summary>
		/// Resource slot 4 supplies the player heal amount and slot 5 the experience, and then the
		/// enemies receive HealEnemy.
		/// </summary>
		public void TurnEnd( )
		{
			HealExp( forceD.resource[4].add, forceD.resource[5].add );
			HealE(HealEnemy);
		}


		/// <summary>
		/// Skips null entries, units whose index is not above NONINDEX, and units with a negative
		/// release, then refreshes each remaining unit against its own dominion.
		/// </summary>
		public void RefreshAll( )
		{
			for( int i = 0; i < player.Count; i++ )
			{
				if( player[i] != null )
				{
					if( player[i].index > DataSetDef.NONINDEX && player[i].release > -1 )
					{
						Debug.Log( i + "  " + player[i].unique + "  standby = " + player[i].standby + "  release = " + player[i].release  );
						player[i].GetStatusRefresh( player[i].dominion  );
					}
				}
			}

			for( int i = 0; i < enemy.Count; i++)
			{
				if( enemy[i] != null )
				{
					if( enemy[i].index > DataSetDef.NONINDEX && enemy[i].release > -1 )
					{
						enemy[i].GetStatusRefresh( enemy[i].dominion );
					}
				}
			}
		}



	}


}
