/*
 * Holds one level record as nineteen cached fields and keeps them in step with GDEDataManager's
 * store. Each property setter writes a changed value to its field and to the store under the entry
 * key, an underscore and the field name. LoadFromDict fills the fields from the entry's default
 * dictionary, then calls LoadFromSavedData to overlay any saved values, so saved values win over
 * defaults. The Reset methods restore store values to their defaults and copy each default back
 * into its field. Setters, loaders and resets all build store keys from _key, so an instance needs
 * its key, from the constructor or a load, before any of them is used.
 */
namespace GameDataEditor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Overrides LoadFromDict and LoadFromSavedData from IGDEData. _key is not declared in this
    /// class, so it comes from that base, and every store key here is prefixed with it.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        #region Private Vars
        /// <summary>
        /// Backing fields that cache the current values. Loads and resets assign these directly and
        /// skip the setters, so filling them never causes a store write.
        /// </summary>
        private bool _isunlcok;
        private bool _reward;
        private bool _star1;
        private bool _star2;
        private bool _star3;
        private int _levelNumber;
        private int _nowStars;
        private int _StarReward;
        private int _money;
        private int _exmoney;
        private float _StarAccident;
        private float _StarHP;
        private float _StarTime;
        private float _Time;
        private float _g3st;
        private float _g2st;
        private float _g1st;
        private string _showName;
        private string _peoplePhotoPath;
        #endregion

        #region Public Methods
        /// <summary>
        /// Gives no entry key. LoadFromDict and LoadFromSavedData assign _key before anything else,
        /// so a load must run before the setters build meaningful store keys.
        /// </summary>
        public GDELevelDataData()
        {
            _key = System.String.Empty;
        }
        /// <summary>
        /// Binds the instance to an entry at once, so setters persist under that entry even before
        /// a load. The fields keep their type defaults until a load fills them.
        /// </summary>
        public GDELevelDataData(string key)
        {
            _key = key;
        }
        #endregion

        #region Keys
        /// <summary>
        /// Field names as they appear in an entry's default dictionary. Saved data uses the same
        /// names prefixed with the entry key, so with _key "level_1" star1 is saved as
        /// "level_1_star1".
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        private static string rewardKey = "reward";
        private static string star1Key = "star1";
        private static string star2Key = "star2";
        private static string star3Key = "star3";
        private static string levelNumberKey = "levelNumber";
        private static string nowStarsKey = "nowStars";
        private static string StarRewardKey = "StarReward";
        private static string moneyKey = "money";
        private static string exmoneyKey = "exmoney";
        private static string StarAccidentKey = "StarAccident";
        private static string StarHPKey = "StarHP";
        private static string StarTimeKey = "StarTime";
        private static string TimeKey = "Time";
        private static string g3stKey = "g3st";
        private static string g2stKey = "g2st";
        private static string g1stKey = "g1st";
        private static string showNameKey = "showName";
        private static string peoplePhotoPathKey = "peoplePhotoPath";
        #endregion

        #region Public Properties
        /// <summary>
        /// Every property below follows this pattern. The getter returns only the cached field and
        /// never reads the store. The setter persists only when the new value differs, so assigning
        /// the current value makes no store call.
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
                    // The store key is rebuilt from the current _key on every write, so after a
                    // load rebinds the instance to another entry, the same setter writes under the
                    // new prefix.
                    GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok );
                }
            }
        }

        public bool reward
        {
            get
            {
                return _reward;
            }
            set
            {
                if (_reward != value)
                {
                    _reward = value;
                    GDEDataManager.SetBool( _key + "_" + rewardKey, _reward );
                }
            }
        }

        public bool star1
        {
            get
            {
                return _star1;
            }
            set
            {
                if (_star1 != value)
                {
                    _star1 = value;
                    GDEDataManager.SetBool( _key + "_" + star1Key, _star1 );
                }
            }
        }

        public bool star2
        {
            get
            {
                return _star2;
            }
            set
            {
                if (_star2 != value)
                {
                    _star2 = value;
                    GDEDataManager.SetBool( _key + "_" + star2Key, _star2 );
                }
            }
        }

        public bool star3
        {
            get
            {
                return _star3;
            }
            set
            {
                if (_star3 != value)
                {
                    _star3 = value;
                    GDEDataManager.SetBool( _key + "_" + star3Key, _star3 );
                }
            }
        }

        public int levelNumber
        {
            get
            {
                return _levelNumber;
            }
            set
            {
                if (_levelNumber != value)
                {
                    _levelNumber = value;
                    // Int setters compare exactly. Raising levelNumber from 4 to 5 issues one
                    // SetInt under "<key>_levelNumber", while assigning 5 again issues none.
                    GDEDataManager.SetInt( _key + "_" + levelNumberKey, _levelNumber );
                }
            }
        }

        public int nowStars
        {
            get
            {
                return _nowStars;
            }
            set
            {
                if (_nowStars != value)
                {
                    _nowStars = value;
                    GDEDataManager.SetInt( _key + "_" + nowStarsKey, _nowStars );
                }
            }
        }

        public int StarReward
        {
            get
            {
                return _StarReward;
            }
            set
            {
                if (_StarReward != value)
                {
                    _StarReward = value;
                    GDEDataManager.SetInt( _key + "_" + StarRewardKey, _StarReward );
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

        public int exmoney
        {
            get
            {
                return _exmoney;
            }
            set
            {
                if (_exmoney != value)
                {
                    _exmoney = value;
                    GDEDataManager.SetInt( _key + "_" + exmoneyKey, _exmoney );
                }
            }
        }

        public float StarAccident
        {
            get
            {
                return _StarAccident;
            }
            set
            {
                // Float comparison is exact, so any change, however small, triggers SetFloat. NaN
                // never equals itself, so assigning NaN writes every time.
                if (_StarAccident != value)
                {
                    _StarAccident = value;
                    // Stored through SetFloat under "<key>_StarAccident", matching the GetFloat
                    // read in LoadFromSavedData.
                    GDEDataManager.SetFloat( _key + "_" + StarAccidentKey, _StarAccident );
                }
            }
        }

        public float StarHP
        {
            get
            {
                return _StarHP;
            }
            set
            {
                if (_StarHP != value)
                {
                    _StarHP = value;
                    GDEDataManager.SetFloat( _key + "_" + StarHPKey, _StarHP );
                }
            }
        }

        public float StarTime
        {
            get
            {
                return _StarTime;
            }
            set
            {
                if (_StarTime != value)
                {
                    _StarTime = value;
                    GDEDataManager.SetFloat( _key + "_" + StarTimeKey, _StarTime );
                }
            }
        }

        public float Time
        {
            get
            {
                return _Time;
            }
            set
            {
                if (_Time != value)
                {
                    _Time = value;
                    GDEDataManager.SetFloat( _key + "_" + TimeKey, _Time );
                }
            }
        }

        public float g3st
        {
            get
            {
                return _g3st;
            }
            set
            {
                if (_g3st != value)
                {
                    _g3st = value;
                    GDEDataManager.SetFloat( _key + "_" + g3stKey, _g3st );
                }
            }
        }

        public float g2st
        {
            get
            {
                return _g2st;
            }
            set
            {
                if (_g2st != value)
                {
                    _g2st = value;
                    GDEDataManager.SetFloat( _key + "_" + g2stKey, _g2st );
                }
            }
        }

        public float g1st
        {
            get
            {
                return _g1st;
            }
            set
            {
                if (_g1st != value)
                {
                    _g1st = value;
                    GDEDataManager.SetFloat( _key + "_" + g1stKey, _g1st );
                }
            }
        }

        public string showName
        {
            get
            {
                return _showName;
            }
            set
            {
                // String != compares contents, not references, so an equal string built elsewhere
                // makes no store call. Replacing a non-null name with null counts as a change.
                if (_showName != value)
                {
                    _showName = value;
                    GDEDataManager.SetString( _key + "_" + showNameKey, _showName );
                }
            }
        }

        public string peoplePhotoPath
        {
            get
            {
                return _peoplePhotoPath;
            }
            set
            {
                if (_peoplePhotoPath != value)
                {
                    _peoplePhotoPath = value;
                    GDEDataManager.SetString( _key + "_" + peoplePhotoPathKey, _peoplePhotoPath );
                }
            }
        }
        #endregion

        #region Load From Saved
        /// <summary>
        /// Loads from dictionary and, if its null, from save data.  Handles setting your fields.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // Each load rebinds the instance, so one object can be reused for a different entry.
            // The early-return path below needs the key as well.
            _key = dataKey;

            // With no dictionary the current field values act as the fallbacks, and only saved
            // data can change them.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Dictionary reads use the bare field names, without the entry prefix. Each out
            // argument must be assigned by the call, so a field is overwritten even when its name
            // is absent from the dictionary.
            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetBool( rewardKey, out _reward );
            dict.TryGetBool( star1Key, out _star1 );
            dict.TryGetBool( star2Key, out _star2 );
            dict.TryGetBool( star3Key, out _star3 );
            dict.TryGetInt( levelNumberKey, out _levelNumber );
            dict.TryGetInt( nowStarsKey, out _nowStars );
            dict.TryGetInt( StarRewardKey, out _StarReward );
            dict.TryGetInt( moneyKey, out _money );
            dict.TryGetInt( exmoneyKey, out _exmoney );
            dict.TryGetFloat( StarAccidentKey, out _StarAccident );
            dict.TryGetFloat( StarHPKey, out _StarHP );
            dict.TryGetFloat( StarTimeKey, out _StarTime );
            dict.TryGetFloat( TimeKey, out _Time );
            dict.TryGetFloat( g3stKey, out _g3st );
            dict.TryGetFloat( g2stKey, out _g2st );
            dict.TryGetFloat( g1stKey, out _g1st );
            dict.TryGetString( showNameKey, out _showName );
            dict.TryGetString( peoplePhotoPathKey, out _peoplePhotoPath );

            // Runs last so the dictionary values just read become the fallbacks for saved data. A
            // default nowStars of 3 is kept unless a saved value exists under "<key>_nowStars"; a
            // saved 2 would then replace it.
            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Loads from saved data.  If it didn't find any, it keeps the fields' current values
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // Assigned here as well, because this method is also called directly, without
            // LoadFromDict.
            _key = dataKey;
            // Each getter receives the field's own value as its default, which is how a missing
            // saved entry leaves the field unchanged. Store keys use the same "<key>_<name>" form
            // as the setters.
            _isunlcok = GDEDataManager.GetBool ( _key + "_" + isunlcokKey,  _isunlcok );
            _reward = GDEDataManager.GetBool ( _key + "_" + rewardKey,  _reward );
            _star1 = GDEDataManager.GetBool ( _key + "_" + star1Key,  _star1 );
            _star2 = GDEDataManager.GetBool ( _key + "_" + star2Key,  _star2 );
            _star3 = GDEDataManager.GetBool ( _key + "_" + star3Key,  _star3 );
            _levelNumber = GDEDataManager.GetInt ( _key + "_" + levelNumberKey,  _levelNumber );
            _nowStars = GDEDataManager.GetInt ( _key + "_" + nowStarsKey,  _nowStars );
            _StarReward = GDEDataManager.GetInt ( _key + "_" + StarRewardKey,  _StarReward );
            _money = GDEDataManager.GetInt ( _key + "_" + moneyKey,  _money );
            _exmoney = GDEDataManager.GetInt ( _key + "_" + exmoneyKey,  _exmoney );
            _StarAccident = GDEDataManager.GetFloat ( _key + "_" + StarAccidentKey,  _StarAccident );
            _StarHP = GDEDataManager.GetFloat ( _key + "_" + StarHPKey,  _StarHP );
            _StarTime = GDEDataManager.GetFloat ( _key + "_" + StarTimeKey,  _StarTime );
            _Time = GDEDataManager.GetFloat ( _key + "_" + TimeKey,  _Time );
            _g3st = GDEDataManager.GetFloat ( _key + "_" + g3stKey,  _g3st );
            _g2st = GDEDataManager.GetFloat ( _key + "_" + g2stKey,  _g2st );
            _g1st = GDEDataManager.GetFloat ( _key + "_" + g1stKey,  _g1st );
            _showName = GDEDataManager.GetString ( _key + "_" + showNameKey,  _showName );
            _peoplePhotoPath = GDEDataManager.GetString ( _key + "_" + peoplePhotoPathKey,  _peoplePhotoPath );
        }
        #endregion

        #region Resets
        /// <summary>
        /// Each Reset_ method restores one value to its default in the store, fetches the entry's
        /// dictionary again and copies that one field from it. All other fields keep their cached
        /// values.
        /// </summary>
        public void Reset_isunlcok()
        {
            // Must come before Get, so the dictionary read afterwards reflects the reset.
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Assigns the backing field rather than the property, so the default is not written
            // back through SetBool.
            dict.TryGetBool( isunlcokKey, out _isunlcok );
        }
        public void Reset_reward()
        {
            GDEDataManager.ResetToDefault( _key, rewardKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( rewardKey, out _reward );
        }
        public void Reset_star1()
        {
            GDEDataManager.ResetToDefault( _key, star1Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( star1Key, out _star1 );
        }
        public void Reset_star2()
        {
            GDEDataManager.ResetToDefault( _key, star2Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( star2Key, out _star2 );
        }
        public void Reset_star3()
        {
            GDEDataManager.ResetToDefault( _key, star3Key );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( star3Key, out _star3 );
        }
        public void Reset_levelNumber()
        {
            GDEDataManager.ResetToDefault( _key, levelNumberKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( levelNumberKey, out _levelNumber );
        }
        public void Reset_nowStars()
        {
            GDEDataManager.ResetToDefault( _key, nowStarsKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( nowStarsKey, out _nowStars );
        }
        public void Reset_StarReward()
        {
            GDEDataManager.ResetToDefault( _key, StarRewardKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( StarRewardKey, out _StarReward );
        }
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault( _key, moneyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( moneyKey, out _money );
        }
        public void Reset_exmoney()
        {
            GDEDataManager.ResetToDefault( _key, exmoneyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( exmoneyKey, out _exmoney );
        }
        public void Reset_StarAccident()
        {
            GDEDataManager.ResetToDefault( _key, StarAccidentKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( StarAccidentKey, out _StarAccident );
        }
        public void Reset_StarHP()
        {
            GDEDataManager.ResetToDefault( _key, StarHPKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( StarHPKey, out _StarHP );
        }
        public void Reset_StarTime()
        {
            GDEDataManager.ResetToDefault( _key, StarTimeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( StarTimeKey, out _StarTime );
        }
        public void Reset_Time()
        {
            GDEDataManager.ResetToDefault( _key, TimeKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( TimeKey, out _Time );
        }
        public void Reset_g3st()
        {
            GDEDataManager.ResetToDefault( _key, g3stKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( g3stKey, out _g3st );
        }
        public void Reset_g2st()
        {
            GDEDataManager.ResetToDefault( _key, g2stKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( g2stKey, out _g2st );
        }
        public void Reset_g1st()
        {
            GDEDataManager.ResetToDefault( _key, g1stKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( g1stKey, out _g1st );
        }
        public void Reset_showName()
        {
            GDEDataManager.ResetToDefault( _key, showNameKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( showNameKey, out _showName );
        }
        public void Reset_peoplePhotoPath()
        {
            GDEDataManager.ResetToDefault( _key, peoplePhotoPathKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( peoplePhotoPathKey, out _peoplePhotoPath );
        }

        /// <summary>
        /// Restores all keys from the schema & Data.cs defaults and reloads saved values.
        /// </summary>
        public void ResetAll()
        {
            // Resets all nineteen keys of this record, one call per key, before reloading.
            GDEDataManager.ResetToDefault( _key, levelNumberKey );
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            GDEDataManager.ResetToDefault( _key, showNameKey );
            GDEDataManager.ResetToDefault( _key, StarAccidentKey );
            GDEDataManager.ResetToDefault( _key, StarHPKey );
            GDEDataManager.ResetToDefault( _key, StarTimeKey );
            GDEDataManager.ResetToDefault( _key, TimeKey );
            GDEDataManager.ResetToDefault( _key, g3stKey );
            GDEDataManager.ResetToDefault( _key, g2stKey );
            GDEDataManager.ResetToDefault( _key, g1stKey );
            GDEDataManager.ResetToDefault( _key, rewardKey );
            GDEDataManager.ResetToDefault( _key, star1Key );
            GDEDataManager.ResetToDefault( _key, star2Key );
            GDEDataManager.ResetToDefault( _key, star3Key );
            GDEDataManager.ResetToDefault( _key, nowStarsKey );
            GDEDataManager.ResetToDefault( _key, StarRewardKey );
            GDEDataManager.ResetToDefault( _key, moneyKey );
            GDEDataManager.ResetToDefault( _key, exmoneyKey );
            GDEDataManager.ResetToDefault( _key, peoplePhotoPathKey );
            // The dictionary is fetched only after all resets, so it reflects every one of them.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            // Reloads through the normal path. Each field takes its dictionary value, then any
            // saved value still present under its prefixed key. If Get yields no dictionary,
            // LoadFromDict falls back to saved data, with the current field values as defaults.
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
