/*
 * Holds one weapon record of two int and two float fields and mirrors each change into
 * GDEDataManager. The store key is the record key plus "_" plus the field name, such as
 * "gun_CDTime" for record key "gun". Loading takes defaults from a dictionary first, then
 * overrides them with saved values. The Reset methods restore defaults in the manager and reread
 * them from the record's dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEWeaponData : IGDEData
	{
		private int _number;
		private int _maxNumber;
		private float _keepTime;
		private float _CDTime;

		public GDEWeaponData()
		{
			_key = string.Empty;
		}

		public GDEWeaponData( string key )
		{
			_key = key;
		}

		private static string numberKey = "number";
		private static string maxNumberKey = "maxNumber";
		private static string keepTimeKey = "keepTime";
		private static string CDTimeKey = "CDTime";
		public int number
		{
			get
			{
				return _number;
			}
			set
			{
				// Unchanged values are not saved again.
				if( _number != value )
				{
					_number = value;
					GDEDataManager.SetInt( _key + "_" + numberKey, _number );
				}
			}
		}

		public int maxNumber
		{
			get
			{
				return _maxNumber;
			}
			set
			{
				if( _maxNumber != value )
				{
					_maxNumber = value;
					GDEDataManager.SetInt( _key + "_" + maxNumberKey, _maxNumber );
				}
			}
		}

		public float keepTime
		{
			get
			{
				return _keepTime;
			}
			set
			{
				// Floats are compared exactly, so any change, however small, is saved.
				if( _keepTime != value )
				{
					_keepTime = value;
					GDEDataManager.SetFloat( _key + "_" + keepTimeKey, _keepTime );
				}
			}
		}

		public float CDTime
		{
			get
			{
				return _CDTime;
			}
			set
			{
				if( _CDTime != value )
				{
					_CDTime = value;
					GDEDataManager.SetFloat( _key + "_" + CDTimeKey, _CDTime );
				}
			}
		}

		/// <summary>
		/// Without a dictionary, only saved values are read; otherwise defaults come first and the
		/// saved pass below overrides them.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetInt( numberKey, out _number );
			dict.TryGetInt( maxNumberKey, out _maxNumber );
			dict.TryGetFloat( keepTimeKey, out _keepTime );
			dict.TryGetFloat( CDTimeKey, out _CDTime );

			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Passing each current value as the fallback keeps the dictionary default when nothing is
		/// saved under that key.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_number = GDEDataManager.GetInt( _key + "_" + numberKey, _number );
			_maxNumber = GDEDataManager.GetInt( _key + "_" + maxNumberKey, _maxNumber );
			_keepTime = GDEDataManager.GetFloat( _key + "_" + keepTimeKey, _keepTime );
			_CDTime = GDEDataManager.GetFloat( _key + "_" + CDTimeKey, _CDTime );
		}
		/// <summary>
		/// Restores the stored default for number and copies it into the field directly, bypassing
		/// the setter's save.
		/// </summary>
		public void Reset_number()
		{
			GDEDataManager.ResetToDefault( _key, numberKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( numberKey, out _number );
		}

		public void Reset_maxNumber()
		{
			GDEDataManager.ResetToDefault( _key, maxNumberKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( maxNumberKey, out _maxNumber );
		}

		public void Reset_keepTime()
		{
			GDEDataManager.ResetToDefault( _key, keepTimeKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( keepTimeKey, out _keepTime );
		}

		public void Reset_CDTime()
		{
			GDEDataManager.ResetToDefault( _key, CDTimeKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( CDTimeKey, out _CDTime );
		}

		/// <summary>
		/// Resets all four stored entries before a single reload, so every field ends up matching
		/// the manager.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, numberKey );
			GDEDataManager.ResetToDefault( _key, maxNumberKey );
			GDEDataManager.ResetToDefault( _key, keepTimeKey );
			GDEDataManager.ResetToDefault( _key, CDTimeKey );
			Dictionary< string, object > dict;

			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}

	}
}
