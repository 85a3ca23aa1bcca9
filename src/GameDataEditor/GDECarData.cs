/*
 * Keeps one car record's fields in step with GDEDataManager. Loading takes values from the
 * record's dictionary first, then lets any saved value under "key_field" override each one. Every
 * setter saves only on change, and ResetAll resets each saved field before it reloads, so values
 * set in memory and values on disk stay matched.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Car record: unlock state and way (1 video, 2 coins or real money), prices, upgrade level,
	/// stats and show prefab. Saved keys are "&lt;record key&gt;_&lt;field key&gt;".
	/// </summary>
	public class GDECarData : IGDEData
	{
		/// <summary>
		/// Backing fields that hold the loaded values; writing them directly skips saving, which
		/// only the property setters do.
		/// </summary>
		private bool _isunlcok;
		private int _unlockWay;
		private int _money;
		private int _upDateMoney;
		private int _nowLevel;
		private int _HP;
		private int _defense;
		private float _speed;
		private string _toshow;
		private string _buycarneedrealmoney;
		private string _buycarkeykey;

		/// <summary>
		/// The empty constructor leaves the key empty until LoadFromDict or LoadFromSavedData sets
		/// it.
		/// </summary>
		public GDECarData()
		{
			_key = string.Empty;
		}

		public GDECarData( string key )
		{
			_key = key;
		}

		/// <summary>
		/// Field names that are joined to the record key with "_" for saving, so record "car1"
		/// keeps nowLevel under "car1_nowLevel".
		/// </summary>
		private static string isunlcokKey = "isunlcok";
		private static string unlockWayKey = "unlockWay";
		private static string moneyKey = "money";
		private static string upDateMoneyKey = "upDateMoney";
		private static string nowLevelKey = "nowLevel";
		private static string HPKey = "HP";
		private static string defenseKey = "defense";
		private static string speedKey = "speed";
		private static string toshowKey = "toshow";
		private static string buycarneedrealmoneyKey = "buycarneedrealmoney";
		private static string buycarkeykeyKey = "buycarkeykey";
		public bool isunlcok
		{
			get
			{
				return _isunlcok;
			}
			set
			{
				// An unchanged value skips the save call, so assigning the same value twice saves
				// only once.
				if( _isunlcok != value )
				{
					_isunlcok = value;
					GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok );
				}
			}
		}

		public int unlockWay
		{
			get
			{
				return _unlockWay;
			}
			set
			{
				if( _unlockWay != value )
				{
					_unlockWay = value;
					GDEDataManager.SetInt( _key + "_" + unlockWayKey, _unlockWay );
				}
			}
		}

		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				if( _money != value )
				{
					_money = value;
					GDEDataManager.SetInt( _key + "_" + moneyKey, _money );
				}
			}
		}

		public int upDateMoney
		{
			get
			{
				return _upDateMoney;
			}
			set
			{
				if( _upDateMoney != value )
				{
					_upDateMoney = value;
					GDEDataManager.SetInt( _key + "_" + upDateMoneyKey, _upDateMoney );
				}
			}
		}

		public int nowLevel
		{
			get
			{
				return _nowLevel;
			}
			set
			{
				if( _nowLevel != value )
				{
					_nowLevel = value;
					GDEDataManager.SetInt( _key + "_" + nowLevelKey, _nowLevel );
				}
			}
		}

		public int HP
		{
			get
			{
				return _HP;
			}
			set
			{
				if( _HP != value )
				{
					_HP = value;
					GDEDataManager.SetInt( _key + "_" + HPKey, _HP );
				}
			}
		}

		public int defense
		{
			get
			{
				return _defense;
			}
			set
			{
				if( _defense != value )
				{
					_defense = value;
					GDEDataManager.SetInt( _key + "_" + defenseKey, _defense );
				}
			}
		}

		public float speed
		{
			get
			{
				return _speed;
			}
			set
			{
				// Floats are compared exactly, so any difference, however small, is saved.
				if( _speed != value )
				{
					_speed = value;
					GDEDataManager.SetFloat( _key + "_" + speedKey, _speed );
				}
			}
		}

		public string toshow
		{
			get
			{
				return _toshow;
			}
			set
			{
				// Strings are compared by value, so assigning equal text, or null over null, saves
				// nothing.
				if( _toshow != value )
				{
					_toshow = value;
					GDEDataManager.SetString( _key + "_" + toshowKey, _toshow );
				}
			}
		}

		public string buycarneedrealmoney
		{
			get
			{
				return _buycarneedrealmoney;
			}
			set
			{
				if( _buycarneedrealmoney != value )
				{
					_buycarneedrealmoney = value;
					GDEDataManager.SetString( _key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney );
				}
			}
		}

		public string buycarkeykey
		{
			get
			{
				return _buycarkeykey;
			}
			set
			{
				if( _buycarkeykey != value )
				{
					_buycarkeykey = value;
					GDEDataManager.SetString( _key + "_" + buycarkeykeyKey, _buycarkeykey );
				}
			}
		}

		/// <summary>
		/// With a null dictionary only saved data is read, and the fields' current values serve as
		/// fallbacks; otherwise the dictionary fills the fields first.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetBool( isunlcokKey, out _isunlcok );
			dict.TryGetInt( unlockWayKey, out _unlockWay );
			dict.TryGetInt( moneyKey, out _money );
			dict.TryGetInt( upDateMoneyKey, out _upDateMoney );
			dict.TryGetInt( nowLevelKey, out _nowLevel );
			dict.TryGetInt( HPKey, out _HP );
			dict.TryGetInt( defenseKey, out _defense );
			dict.TryGetFloat( speedKey, out _speed );
			dict.TryGetString( toshowKey, out _toshow );
			dict.TryGetString( buycarneedrealmoneyKey, out _buycarneedrealmoney );
			dict.TryGetString( buycarkeykeyKey, out _buycarkeykey );

			// Saved values win over the dictionary, because this call passes the dictionary's
			// values only as fallbacks.
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// Each read returns the saved value when there is one, and otherwise keeps the current
			// field, so a field with no save keeps the dictionary's value.
			_isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
			_unlockWay = GDEDataManager.GetInt( _key + "_" + unlockWayKey, _unlockWay );
			_money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
			_upDateMoney = GDEDataManager.GetInt( _key + "_" + upDateMoneyKey, _upDateMoney );
			_nowLevel = GDEDataManager.GetInt( _key + "_" + nowLevelKey, _nowLevel );
			_HP = GDEDataManager.GetInt( _key + "_" + HPKey, _HP );
			_defense = GDEDataManager.GetInt( _key + "_" + defenseKey, _defense );
			_speed = GDEDataManager.GetFloat( _key + "_" + speedKey, _speed );
			_toshow = GDEDataManager.GetString( _key + "_" + toshowKey, _toshow );
			_buycarneedrealmoney = GDEDataManager.GetString( _key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney );
			_buycarkeykey = GDEDataManager.GetString( _key + "_" + buycarkeykeyKey, _buycarkeykey );
		}

		/// <summary>
		/// Resets every field's saved entry and then reloads the record, first from its dictionary
		/// and then from whatever saved data remains.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, isunlcokKey );
			GDEDataManager.ResetToDefault( _key, unlockWayKey );
			GDEDataManager.ResetToDefault( _key, moneyKey );
			GDEDataManager.ResetToDefault( _key, upDateMoneyKey );
			GDEDataManager.ResetToDefault( _key, nowLevelKey );
			GDEDataManager.ResetToDefault( _key, HPKey );
			GDEDataManager.ResetToDefault( _key, defenseKey );
			GDEDataManager.ResetToDefault( _key, speedKey );
			GDEDataManager.ResetToDefault( _key, toshowKey );
			GDEDataManager.ResetToDefault( _key, buycarneedrealmoneyKey );
			GDEDataManager.ResetToDefault( _key, buycarkeykeyKey );
			Dictionary< string, object > dict;

			// If Get gives a null dictionary, LoadFromDict falls back to reading saved data only.
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}

	}
}
