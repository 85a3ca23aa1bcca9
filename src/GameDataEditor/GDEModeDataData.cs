/*
 * Holds one game-mode record made of scalar settings, a current car, a current level record and a
 * list of cars, all mirrored into GDEDataManager under the entry key, an underscore and the field
 * name. Scalar and reference setters persist only on change. Car_list is a plain public field
 * whose changes reach the store only through Set_Car_list. Loading reads defaults from the entry's
 * dictionary, resolves single references by looking up the named entries in
 * GDEDataManager.DataDictionary, then overlays saved values. Resets restore defaults and also
 * reset the referenced car, level record and listed cars.
 */
namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Shares the IGDEData base, and so the inherited _key, with GDELevelDataData. It also owns
    /// nested GDECarData and GDELevelDataData records whose own ResetAll runs from this class's
    /// resets.
    /// </summary>
    public class GDEModeDataData : IGDEData
    {
        #region Private Vars
        /// <summary>
        /// Cached values for the scalar properties. Loads and resets assign them directly, skipping
        /// store writes.
        /// </summary>
        private bool _isunlcok;
        private int _number;
        private int _nowlevel;
        private int _money;
        private string _modeName;
        private string _modeName_Show;
        private string _clickPostMassage;
        private string _usd;
        private string _paykey;
        private string _viewImage;
        private string _info;
        /// <summary>
        /// Records reached by reference. Changes to a level record's own fields persist through
        /// GDELevelDataData's setters, not through this class.
        /// </summary>
        private GDECarData _nowCar;
        private GDELevelDataData _nowLevelData;
        /// <summary>
        /// Public, with no property wrapper, so adding, removing or replacing items changes only
        /// memory until Set_Car_list is called.
        /// </summary>
        public List<GDECarData> Car_list;
        #endregion

        #region Public Methods
        /// <summary>
        /// Gives no entry key; a later load assigns _key before any store key is built.
        /// </summary>
        public GDEModeDataData()
        {
            _key = System.String.Empty;
        }
        /// <summary>
        /// Binds to an entry at once, so setters persist under it even before a load.
        /// </summary>
        public GDEModeDataData(string key)
        {
            _key = key;
        }
        #endregion

        #region Keys
        /// <summary>
        /// Dictionary field names, prefixed with the entry key in saved data. The nowCar and
        /// nowLevelData entries hold the name of another entry rather than the record's values.
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        private static string numberKey = "number";
        private static string nowlevelKey = "nowlevel";
        private static string moneyKey = "money";
        private static string modeNameKey = "modeName";
        private static string modeName_ShowKey = "modeName_Show";
        private static string clickPostMassageKey = "clickPostMassage";
        private static string usdKey = "usd";
        private static string paykeyKey = "paykey";
        private static string viewImageKey = "viewImage";
        private static string infoKey = "info";
        private static string nowCarKey = "nowCar";
        private static string nowLevelDataKey = "nowLevelData";
        private static string Car_listKey = "Car_list";
        #endregion

        #region Public Properties
        /// <summary>
        /// Scalar properties return the cached field and persist only when the assigned value
        /// differs from it.
        /// </summary>
        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok );
                }
            }
        }

        public int number
        {
            get
            {
                return _number;
            }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    GDEDataManager.SetInt( _key + "_" + numberKey, _number );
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
                if (_nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt( _key + "_" + nowlevelKey, _nowlevel );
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
                if (_money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt( _key + "_" + moneyKey, _money );
                }
            }
        }

        public string modeName
        {
            get
            {
                return _modeName;
            }
            set
            {
                if (_modeName != value)
                {
                    _modeName = value;
                    GDEDataManager.SetString( _key + "_" + modeNameKey, _modeName );
                }
            }
        }

        public string modeName_Show
        {
            get
            {
                return _modeName_Show;
            }
            set
            {
                if (_modeName_Show != value)
                {
                    _modeName_Show = value;
                    GDEDataManager.SetString( _key + "_" + modeName_ShowKey, _modeName_Show );
                }
            }
        }

        public string clickPostMassage
        {
            get
            {
                return _clickPostMassage;
            }
            set
            {
                if (_clickPostMassage != value)
                {
                    _clickPostMassage = value;
                    GDEDataManager.SetString( _key + "_" + clickPostMassageKey, _clickPostMassage );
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
                if (_usd != value)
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
                if (_paykey != value)
                {
                    _paykey = value;
                    GDEDataManager.SetString( _key + "_" + paykeyKey, _paykey );
                }
            }
        }

        public string viewImage
        {
            get
            {
                return _viewImage;
            }
            set
            {
                if (_viewImage != value)
                {
                    _viewImage = value;
                    GDEDataManager.SetString( _key + "_" + viewImageKey, _viewImage );
                }
            }
        }

        public string info
        {
            get
            {
                return _info;
            }
            set
            {
                if (_info != value)
                {
                    _info = value;
                    GDEDataManager.SetString( _key + "_" + infoKey, _info );
                }
            }
        }

        public GDECarData nowCar
        {
            get
            {
                return _nowCar;
            }
            set
            {
                if (_nowCar != value)
                {
                    _nowCar = value;
                    // Saved under "<key>_nowCar" through SetCustom, the counterpart of the
                    // GetCustom read in LoadFromSavedData.
                    GDEDataManager.SetCustom<GDECarData>(_key + "_" + nowCarKey, _nowCar );
                }
            }
        }

        public GDELevelDataData nowLevelData
        {
            get
            {
                return _nowLevelData;
            }
            set
            {
                if (_nowLevelData != value)
                {
                    _nowLevelData = value;
                    // Saved under "<key>_nowLevelData". The level record's own values are stored
                    // by its own setters under its own key.
                    GDEDataManager.SetCustom<GDELevelDataData>(_key + "_" + nowLevelDataKey, _nowLevelData );
                }
            }
        }

        /// <summary>
        /// Call after any change to Car_list. It writes the whole list under "&lt;key&gt;_Car_list"
        /// on every call, with no change check.
        /// </summary>
        public void Set_Car_list()
        {
            GDEDataManager.SetCustomList<GDECarData>(_key + "_" + Car_listKey, Car_list );
        }
        #endregion

        #region Load From Saved
        /// <summary>
        /// Loads from dictionary and, if its null, from save data.  Handles setting your fields.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // With no dictionary, references and the list keep their current objects as fallbacks
            // for saved data.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetInt( numberKey, out _number );
            dict.TryGetInt( nowlevelKey, out _nowlevel );
            dict.TryGetInt( moneyKey, out _money );
            dict.TryGetString( modeNameKey, out _modeName );
            dict.TryGetString( modeName_ShowKey, out _modeName_Show );
            dict.TryGetString( clickPostMassageKey, out _clickPostMassage );
            dict.TryGetString( usdKey, out _usd );
            dict.TryGetString( paykeyKey, out _paykey );
            dict.TryGetString( viewImageKey, out _viewImage );
            dict.TryGetString( infoKey, out _info );
            // A single reference is stored in the dictionary as another entry's name, so the name
            // is read first and then resolved to a record through DataDictionary.
            string nowCar = null;
            dict.TryGetString( nowCarKey, out nowCar );
            GDEDataManager.DataDictionary.TryGetCustom<GDECarData>( nowCar, out _nowCar );
            string nowLevelData = null;
            dict.TryGetString( nowLevelDataKey, out nowLevelData );
            GDEDataManager.DataDictionary.TryGetCustom<GDELevelDataData>( nowLevelData, out _nowLevelData );
            // The list is read directly by TryGetCustomList, with no separate name-lookup step.
            dict.TryGetCustomList<GDECarData>( Car_listKey, out Car_list );

            // Runs last so the values resolved above act as fallbacks and saved values take
            // precedence.
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Loads from saved data.  If it didn't find any, it keeps the fields' current values
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool ( _key + "_" + isunlcokKey,  _isunlcok );
            _number = GDEDataManager.GetInt ( _key + "_" + numberKey,  _number );
            _nowlevel = GDEDataManager.GetInt ( _key + "_" + nowlevelKey,  _nowlevel );
            _money = GDEDataManager.GetInt ( _key + "_" + moneyKey,  _money );
            _modeName = GDEDataManager.GetString ( _key + "_" + modeNameKey,  _modeName );
            _modeName_Show = GDEDataManager.GetString ( _key + "_" + modeName_ShowKey,  _modeName_Show );
            _clickPostMassage = GDEDataManager.GetString ( _key + "_" + clickPostMassageKey,  _clickPostMassage );
            _usd = GDEDataManager.GetString ( _key + "_" + usdKey,  _usd );
            _paykey = GDEDataManager.GetString ( _key + "_" + paykeyKey,  _paykey );
            _viewImage = GDEDataManager.GetString ( _key + "_" + viewImageKey,  _viewImage );
            _info = GDEDataManager.GetString ( _key + "_" + infoKey,  _info );
            // A saved reference replaces the one resolved from the dictionary. Otherwise the
            // just-resolved record is kept.
            _nowCar = GDEDataManager.GetCustom<GDECarData>(_key + "_" + nowCarKey,  _nowCar );
            _nowLevelData = GDEDataManager.GetCustom<GDELevelDataData>(_key + "_" + nowLevelDataKey,  _nowLevelData );
            // A saved list, when present, replaces the list object read from the dictionary;
            // existing references to the old list no longer track this field.
            Car_list = GDEDataManager.GetCustomList<GDECarData>(_key + "_" + Car_listKey, Car_list );
        }
        #endregion

        #region Resets
        public void Reset_isunlcok()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Each scalar reset restores one value, rereads the dictionary and assigns the backing
            // field, so no setter write follows.
            dict.TryGetBool( isunlcokKey, out _isunlcok );
        }
        public void Reset_number()
        {
            GDEDataManager.ResetToDefault( _key, numberKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( numberKey, out _number );
        }
        public void Reset_nowlevel()
        {
            GDEDataManager.ResetToDefault( _key, nowlevelKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( nowlevelKey, out _nowlevel );
        }
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault( _key, moneyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( moneyKey, out _money );
        }
        public void Reset_modeName()
        {
            GDEDataManager.ResetToDefault( _key, modeNameKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( modeNameKey, out _modeName );
        }
        public void Reset_modeName_Show()
        {
            GDEDataManager.ResetToDefault( _key, modeName_ShowKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( modeName_ShowKey, out _modeName_Show );
        }
        public void Reset_clickPostMassage()
        {
            GDEDataManager.ResetToDefault( _key, clickPostMassageKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( clickPostMassageKey, out _clickPostMassage );
        }
        public void Reset_usd()
        {
            GDEDataManager.ResetToDefault( _key, usdKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( usdKey, out _usd );
        }
        public void Reset_paykey()
        {
            GDEDataManager.ResetToDefault( _key, paykeyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( paykeyKey, out _paykey );
        }
        public void Reset_viewImage()
        {
            GDEDataManager.ResetToDefault( _key, viewImageKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( viewImageKey, out _viewImage );
        }
        public void Reset_info()
        {
            GDEDataManager.ResetToDefault( _key, infoKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( infoKey, out _info );
        }
        /// <summary>
        /// Resolves the default car the same way LoadFromDict does, then lets saved data override
        /// it.
        /// </summary>
        public void Reset_nowCar()
        {
            GDEDataManager.ResetToDefault( _key, nowCarKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            string customEntryKey = null;
            dict.TryGetString( nowCarKey, out customEntryKey );
            GDEDataManager.DataDictionary.TryGetCustom<GDECarData>( customEntryKey, out _nowCar );
            // Assigns through the property. Its setter compares against the default just placed in
            // _nowCar and writes to the store only when the saved car differs.
            nowCar = GDEDataManager.GetCustom<GDECarData>(_key + "_" + nowCarKey, _nowCar );
            // Also resets the referenced car's own values, so this reset reaches into the nested
            // record. A car must have been resolved by this point.
            nowCar.ResetAll();
        }
        public void Reset_nowLevelData()
        {
            GDEDataManager.ResetToDefault( _key, nowLevelDataKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            string customEntryKey = null;
            dict.TryGetString( nowLevelDataKey, out customEntryKey );
            GDEDataManager.DataDictionary.TryGetCustom<GDELevelDataData>( customEntryKey, out _nowLevelData );
            nowLevelData = GDEDataManager.GetCustom<GDELevelDataData>(_key + "_" + nowLevelDataKey, _nowLevelData );
            // Runs GDELevelDataData.ResetAll on the referenced record, which resets all nineteen
            // of its keys and reloads it.
            nowLevelData.ResetAll();
        }
        public void Reset_Car_list()
        {
            GDEDataManager.ResetToDefault( _key, Car_listKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Takes the default list from the dictionary, then lets any saved list under
            // "<key>_Car_list" replace it.
            dict.TryGetCustomList<GDECarData>( Car_listKey, out Car_list );
            Car_list = GDEDataManager.GetCustomList<GDECarData>(_key + "_" + Car_listKey, Car_list );
            // Resets every car in the resulting list. An empty list resets nothing.
            Car_list.ForEach(x => x.ResetAll() );
        }

        /// <summary>
        /// Restores all keys from the schema & Data.cs defaults and reloads saved values.
        /// </summary>
        public void ResetAll()
        {
            // Resets all fourteen top-level keys first. The three nested resets below repeat
            // ResetToDefault for their own keys and also reset the referenced records.
            GDEDataManager.ResetToDefault( _key, numberKey );
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            GDEDataManager.ResetToDefault( _key, Car_listKey );
            GDEDataManager.ResetToDefault( _key, nowCarKey );
            GDEDataManager.ResetToDefault( _key, nowLevelDataKey );
            GDEDataManager.ResetToDefault( _key, nowlevelKey );
            GDEDataManager.ResetToDefault( _key, modeNameKey );
            GDEDataManager.ResetToDefault( _key, modeName_ShowKey );
            GDEDataManager.ResetToDefault( _key, clickPostMassageKey );
            GDEDataManager.ResetToDefault( _key, moneyKey );
            GDEDataManager.ResetToDefault( _key, usdKey );
            GDEDataManager.ResetToDefault( _key, paykeyKey );
            GDEDataManager.ResetToDefault( _key, viewImageKey );
            GDEDataManager.ResetToDefault( _key, infoKey );
            // These run before the reload, so the nested records are already at their defaults
            // when LoadFromDict resolves them again.
            Reset_nowCar();
            Reset_nowLevelData();
            Reset_Car_list();
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Rebuilds every field from the refreshed dictionary and saved data. nowCar,
            // nowLevelData and Car_list take whatever those lookups return after the nested
            // resets.
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
