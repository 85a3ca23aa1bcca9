/*
 * Tracks completed level IDs in PlayerPrefs and decides when a rate-me dialog may open. Completed
 * IDs are saved as a comma-joined string under the now key. The pre key holds a copy taken when
 * the dialog last showed or when play ended. CheckLevelTrigger compares the two lists and the
 * shown count, then sets RatemeHandler's ShowAgainTime and a private flag. CompleteLevel records
 * an ID, then either asks RatemeHandler to show the dialog or runs the caller's callback at once.
 * When the dialog closes, the listener added in Start runs that callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace WelbeVel.Rateme{
	public class RatemeLevelHandler : MonoBehaviour {

		public int showRatemeLevelInterval = 3;
		public int showRatemeCountLimit = 2;
		public bool countLimitOnlyCurrentPlay = true;
		public float oldShowAgainTime = -1;
		public const string nowShowRatemeCountPrefsKey = "nowShowRateme";
		public const string preLevelPrefsKey = "preLevel";
		public const string nowLevelPrefsKey = "nowLevel";

		public List<string> preLevelIds = new List<string>();
		public List<string> nowLevelIds = new List<string>();
		public bool countLevelOnlyCurrentPlay = false;

		//Dialog 없이 Level 업 카운팅 할 경우 Dialog 호출 여부 설정
		public bool onlyShowDiaglogAfterGameCompleteMenu=true;

		private static RatemeLevelHandler instance = null;
		public static RatemeLevelHandler Instance{
			get{
				return GetInstance();
			}
		}

		public static RatemeLevelHandler UnSafeInstance{
			get{
				return instance;
			}
		}

		/// <summary>
		/// Lazily caches the RatemeLevelHandler on the same GameObject as RatemeHandler's instance;
		/// UnSafeInstance skips this lookup and can return null.
		/// </summary>
		public static RatemeLevelHandler GetInstance(){
			if (instance == null) {
				instance = RatemeHandler.GetInstance ().gameObject.GetComponent<RatemeLevelHandler> ();
			}
			return instance;
		}

		/// <summary>
		/// Loads the saved lists and sets ShowAgainTime as soon as the component wakes.
		/// </summary>
		void Awake(){
			CheckLevelTrigger ();
		}
		
		private bool canShowDialgoNow;
		void Start(){
			// Only the cached instance subscribes, so a duplicate component does not run the
			// callback twice on close.
			if (GetInstance () == this) {
				if(RatemeHandler.GetInstance().OnClose==null)RatemeHandler.GetInstance().OnClose = new UnityEvent();
				RatemeHandler.GetInstance().OnClose.AddListener(new UnityAction(OnRatemeDialogClose));
			}
		}

		//Rateme Level 카운팅 추가 & 조건 충족시 Rateme Dialog 호출
		private bool sceneChangeFlagWhileDelay;
		UnityAction onCloseCallBack;
		public void CompleteLevel(string levelId,UnityAction callBack=null)
		{
			Debug.Log ("CompleteLevel : "+levelId+ " --> " + callBack + " -> "+onlyShowDiaglogAfterGameCompleteMenu );
			CompleteLevelWithoutDialog (levelId);
			onCloseCallBack = callBack;
			if (onlyShowDiaglogAfterGameCompleteMenu) {
				Debug.Log ("----------ShowRatemeDialogWithCheck(callBack);");
				ShowRatemeDialogWithCheck (callBack);
			} else {
				// With the flag off, no dialog is requested and the stored callback runs right
				// away.
				OnRatemeDialogClose ();
			}
		}

		//Level 업만 표현하는 용도
		public void CompleteLevelWithoutDialog(string levelId){
			sceneChangeFlagWhileDelay = false;
			// Duplicate IDs are ignored, so replaying a level never moves the count toward the
			// trigger.
			if (!this.nowLevelIds.Contains (levelId)) {
				this.nowLevelIds.Add (levelId);

				PlayerPrefs.SetString (nowLevelPrefsKey, List2String (nowLevelIds));
				CheckLevelTrigger ();
			} else {
				Debug.Log (" Already have target ID : " + levelId);
			}
		}

		//Rateme Level을 통한 Dialog 호출 여부 차크
		[ContextMenu("CheckLevelTrigger")]
		private void CheckLevelTrigger()
		{
			if (this.oldShowAgainTime < 0) {
				this.oldShowAgainTime = RatemeHandler.GetInstance ().ShowAgainTime;
			}
			String2List (ref nowLevelIds, PlayerPrefs.GetString (nowLevelPrefsKey));
			String2List (ref preLevelIds, PlayerPrefs.GetString (preLevelPrefsKey));

			Debug.Log ("now Ids (" + List2String (nowLevelIds) + " ) --> Old ids ( " + List2String (preLevelIds) + " ) + current Limit : "
			+ PlayerPrefs.GetInt ("nowShowRateme", 0) + " --> Limit In :" + showRatemeCountLimit);
			Debug.Log ("Is Diable : " + RatemeHandler.GetInstance ().IsDisabled ());

			// Example: with an interval of 3, two IDs in pre and five in now give 5 >= 5, so the
			// dialog is allowed if fewer than showRatemeCountLimit dialogs were counted and the
			// handler is not disabled.
			if(nowLevelIds.Count >= (preLevelIds.Count + showRatemeLevelInterval) && PlayerPrefs.GetInt(nowShowRatemeCountPrefsKey, 0)< showRatemeCountLimit && !RatemeHandler.GetInstance().IsDisabled())
			{
				if (onlyShowDiaglogAfterGameCompleteMenu) {
					RatemeHandler.GetInstance().ShowAgainTime = float.MaxValue;
				} else {
					RatemeHandler.GetInstance().ShowAgainTime = float.MinValue;
				}

				canShowDialgoNow = true;
			}else{
				RatemeHandler.GetInstance ().ShowAgainTime = float.MaxValue;
				canShowDialgoNow = false;
			}
		}
			
		public void OnDestroy(){
			if (this == GetInstance ()) {
				if (countLevelOnlyCurrentPlay) {
					UpdatePreLevel ();
				}
				if (countLimitOnlyCurrentPlay) {
					PlayerPrefs.SetInt (nowShowRatemeCountPrefsKey, 0);
					Debug.Log ("Rest Reteme Count Limit : " + PlayerPrefs.GetInt (nowShowRatemeCountPrefsKey, 0));
				}
			}
		}

		public void UpdatePreLevel(){
			PlayerPrefs.SetString(preLevelPrefsKey,PlayerPrefs.GetString(nowLevelPrefsKey));
		}
		public void AddShowRateMe()
		{
			PlayerPrefs.SetInt(nowShowRatemeCountPrefsKey,PlayerPrefs.GetInt(nowShowRatemeCountPrefsKey,0)+1);
		}

		/// <summary>
		/// Copying now into pre means the next trigger needs another showRatemeLevelInterval new
		/// IDs.
		/// </summary>
		public void OnShowRateMe()
		{
			UpdatePreLevel();
			AddShowRateMe ();
			CheckLevelTrigger();
		}

		[ContextMenu("ResetPlayerPrefs")]
		public void ResetPlayerPrefs(){
			PlayerPrefs.DeleteKey (nowShowRatemeCountPrefsKey);
			PlayerPrefs.DeleteKey (preLevelPrefsKey);
			PlayerPrefs.DeleteKey (nowLevelPrefsKey);
		}
		#region Array String Converter
		public string List2String(List<string> array)
		{
			string rtnStr=string.Empty;
			if (array == null || array.Count == 0)
			{
				
			}else{
				for (int i = 0; i < array.Count; i++) {
					rtnStr += array[i]+",";
				}
				// Drops the trailing comma: ["a","b"] becomes "a,b," then "a,b".
				rtnStr = rtnStr.Substring (0, rtnStr.Length - 1);
			}
			return rtnStr;
		}
		public string[] String2Array(string str)
		{
			string[] arr = str.Split(',');
			return arr;
		}

		public void String2List(ref List<string> array,string str)
		{
			array.Clear ();
			array.AddRange (String2Array (str));
			// An empty saved string splits into one empty entry, which is removed so the list ends
			// up empty.
			if (string.IsNullOrEmpty (array [0])) {
				array.RemoveAt (0);
			}
		}
		#endregion

		public void ShowRatemeDialogWithCheck(UnityAction callBack){
			Debug.Log ("ShowRateMeDialogWithCheck : " + sceneChangeFlagWhileDelay + " canShowDialgoNow : " + canShowDialgoNow +" --> "+Time.time);
			// A scene load since the last CompleteLevelWithoutDialog call blocks the dialog, and
			// the callback then runs at once.
			if (!sceneChangeFlagWhileDelay && canShowDialgoNow) {
				RatemeHandler.GetInstance().SecureShowNow();
			} else {
				OnRatemeDialogClose ();
			}
		}

		public void OnLevelWasLoaded(){
			sceneChangeFlagWhileDelay = true;
		}

		public void  OnRatemeDialogClose(){
			
			Debug.Log ("OnRatemeDialogClose : " +  Time.time);
			if (onCloseCallBack != null) {
				// The field is cleared before invoking, so a repeated close does not run the same
				// callback again.
				UnityAction cAction = onCloseCallBack; 
				onCloseCallBack = null;
				cAction ();
			}
		}
	}
}
