/*
 * Keeps one user data record in memory and writes every changed property to GDEDataManager. Each
 * entry's key is the record key, an underscore and the field name, so record key "player" and
 * money give "player_money". LoadFromDict fills the fields from a dictionary of defaults, then
 * lets values already saved under those keys override them. Each Reset_ method restores one
 * field's default in the manager and copies it back from the record's dictionary, while ResetAll
 * restores all six and reloads through LoadFromDict. With an empty key, saves go to keys such as
 * "_money".
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEUserDataData : IGDEData
	{
		/// <summary>
		/// The load methods fill these backing fields directly, so loading writes nothing back to
		/// the store.
		/// </summary>
		private int _money;
		private int _nowlevel;
		private int _oil;
		private int _boost;
		private int _EMP;
		private string _nowcar;

		public GDEUserDataData()
		{
			_key = string.Empty;
		}

		public GDEUserDataData( string key )
		{
			_key = key;
		}

		private static string moneyKey = "money";
		private static string nowlevelKey = "nowlevel";
		private static string oilKey = "oil";
		private static string boostKey = "boost";
		private static string EMPKey = "EMP";
		private static string nowcarKey = "nowcar";
		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				// Setting the same value again skips the save; only a real change is written.
				if( _money != value )
				{
					_money = value;
					GDEDataManager.SetInt( _key + "_" + moneyKey, _money );
				}
			}
		}

		public int nowlevel
		{
			get
			{
				return _nowlevel;
			}
			set
			{
				if( _nowlevel != value )
				{
					_nowlevel = value;
					GDEDataManager.SetInt( _key + "_" + nowlevelKey, _nowlevel );
				}
			}
		}

		public int oil
		{
			get
			{
				return _oil;
			}
			set
			{
				if( _oil != value )
				{
					_oil = value;
					GDEDataManager.SetInt( _key + "_" + oilKey, _oil );
				}
			}
		}

		public int boost
		{
			get
			{
				return _boost;
			}
			set
			{
				if( _boost != value )
				{
					_boost = value;
					GDEDataManager.SetInt( _key + "_" + boostKey, _boost );
				}
			}
		}

		public int EMP
		{
			get
			{
				return _EMP;
			}
			set
			{
				if( _EMP != value )
				{
					_EMP = value;
					GDEDataManager.SetInt( _key + "_" + EMPKey, _EMP );
				}
			}
		}

		public string nowcar
		{
			get
			{
				return _nowcar;
			}
			set
			{
				if( _nowcar != value )
				{
					_nowcar = value;
					GDEDataManager.SetString( _key + "_" + nowcarKey, _nowcar );
				}
			}
		}

		/// <summary>
		/// A null dictionary skips the defaults and reads saved values only, so for keys never
		/// saved the fields keep whatever they held before.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			// These TryGet calls read the defaults; the saved-data pass after them runs last, so
			// stored values win over these.
			dict.TryGetInt( moneyKey, out _money );
			dict.TryGetInt( nowlevelKey, out _nowlevel );
			dict.TryGetInt( oilKey, out _oil );
			dict.TryGetInt( boostKey, out _boost );
			dict.TryGetInt( EMPKey, out _EMP );
			dict.TryGetString( nowcarKey, out _nowcar );

			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Each field's current value is passed as the fallback, so a key with nothing saved keeps
		/// the default just loaded.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
			_nowlevel = GDEDataManager.GetInt( _key + "_" + nowlevelKey, _nowlevel );
			_oil = GDEDataManager.GetInt( _key + "_" + oilKey, _oil );
			_boost = GDEDataManager.GetInt( _key + "_" + boostKey, _boost );
			_EMP = GDEDataManager.GetInt( _key + "_" + EMPKey, _EMP );
			_nowcar = GDEDataManager.GetString( _key + "_" + nowcarKey, _nowcar );
		}
		/// <summary>
		/// Resets the stored money entry, then rereads the record's dictionary so the field takes
		/// the default without a save through the setter.
		/// </summary>
		public void Reset_money()
		{
			GDEDataManager.ResetToDefault( _key, moneyKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( moneyKey, out _money );
		}

		public void Reset_nowlevel()
		{
			GDEDataManager.ResetToDefault( _key, nowlevelKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( nowlevelKey, out _nowlevel );
		}

		public void Reset_oil()
		{
			GDEDataManager.ResetToDefault( _key, oilKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( oilKey, out _oil );
		}

		public void Reset_boost()
		{
			GDEDataManager.ResetToDefault( _key, boostKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( boostKey, out _boost );
		}

		public void Reset_EMP()
		{
			GDEDataManager.ResetToDefault( _key, EMPKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( EMPKey, out _EMP );
		}

		public void Reset_nowcar()
		{
			GDEDataManager.ResetToDefault( _key, nowcarKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( nowcarKey, out _nowcar );
		}

		/// <summary>
		/// Reloading through LoadFromDict refreshes all six fields at once, and that includes its
		/// saved-data pass.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, moneyKey );
			GDEDataManager.ResetToDefault( _key, nowlevelKey );
			GDEDataManager.ResetToDefault( _key, nowcarKey );
			GDEDataManager.ResetToDefault( _key, oilKey );
			GDEDataManager.ResetToDefault( _key, boostKey );
			GDEDataManager.ResetToDefault( _key, EMPKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}

	}
}
