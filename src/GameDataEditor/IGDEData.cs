/*
 * Abstract base for data records: it holds the record key and declares the two load hooks that
 * every concrete record class must implement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public abstract class IGDEData
	{
		protected string _key;

		protected IGDEData()
		{
		}

		public string Key
		{
			get
			{
				return _key;
			}
			private set
			{
				_key = value;
			}
		}

		public abstract void LoadFromDict( string key, Dictionary< string, object > dict );
		public abstract void LoadFromSavedData( string key );
	}
}
