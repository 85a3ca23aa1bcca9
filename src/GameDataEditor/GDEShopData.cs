/*
 * Keeps one shop pack's coins, price text and store key in step with GDEDataManager. Loading fills
 * the fields from the dictionary, then lets saved values override them, and each setter saves its
 * field only when the value changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Shop pack record: coins given (money), price text (usd) and store key (paykey). Saved keys
	/// are "&lt;record key&gt;_&lt;field key&gt;".
	/// </summary>
	public class GDEShopData : IGDEData
	{
		private int _money;
		private string _usd;
		private string _paykey;

		/// <summary>
		/// The key stays empty until one of the load methods sets it.
		/// </summary>
		public GDEShopData()
		{
			_key = string.Empty;
		}

		public GDEShopData( string key )
		{
			_key = key;
		}

		private static string moneyKey = "money";
		private static string usdKey = "usd";
		private static string paykeyKey = "paykey";
		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				// An unchanged value skips the save call.
				if( _money != value )
				{
					_money = value;
					GDEDataManager.SetInt( _key + "_" + moneyKey, _money );
				}
			}
		}

		public string usd
		{
			get
			{
				return _usd;
			}
			set
			{
				if( _usd != value )
				{
					_usd = value;
					GDEDataManager.SetString( _key + "_" + usdKey, _usd );
				}
			}
		}

		public string paykey
		{
			get
			{
				return _paykey;
			}
			set
			{
				if( _paykey != value )
				{
					_paykey = value;
					GDEDataManager.SetString( _key + "_" + paykeyKey, _paykey );
				}
			}
		}

		/// <summary>
		/// With a null dictionary only saved data is read; otherwise the dictionary's values are
		/// loaded first and then overridden by any saved ones.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			if( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetInt( moneyKey, out _money );
			dict.TryGetString( usdKey, out _usd );
			dict.TryGetString( paykeyKey, out _paykey );

			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// Record "cash1" reads "cash1_money", keeping the dictionary's value when nothing is
			// saved under that key.
			_money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
			_usd = GDEDataManager.GetString( _key + "_" + usdKey, _usd );
			_paykey = GDEDataManager.GetString( _key + "_" + paykeyKey, _paykey );
		}

	}
}
