// Stand-in for the WelbeVel rate-me dialog: one object kept across scenes; SecureShowNow logs "[rateme] show" and tells its
// object (OnShowRateMe); Close (host/test) ends it and fires OnClose.
using UnityEngine;
using UnityEngine.Events;

namespace WelbeVel.Rateme
{
    public class RatemeHandler : MonoBehaviour
    {
        const string DisabledKey = "Rateme_disabled";
        static RatemeHandler instance;
        public UnityEvent OnClose = new UnityEvent();
        public float ShowAgainTime = float.MaxValue;
        public string ProductName = "";
        public bool IsShowing { get; private set; }

        static RatemeHandler()
        {
            Engine.OnReset += () => instance = null;
        }

        public static RatemeHandler Instance
        {
            get { return GetInstance(); }
        }

        public static RatemeHandler GetInstance()
        {
            if (instance == null)
            {
                instance = FindObjectOfType<RatemeHandler>();
            }
            return instance;
        }

        void Awake()
        {
            if (instance && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public bool IsDisabled()
        {
            return PlayerPrefs.GetInt(DisabledKey, 0) == 1;
        }

        public void SecureShowNow()
        {
            if (IsShowing || IsDisabled())
            {
                return;
            }
            IsShowing = true;
            Debug.Log("[rateme] show");
            SendMessage("OnShowRateMe");
        }

        // rated: the player rated (or chose never), so the dialog is not offered again.
        public void Close(bool rated = false)
        {
            IsShowing = false;
            if (rated)
            {
                PlayerPrefs.SetInt(DisabledKey, 1);
            }
            if (OnClose != null)
            {
                OnClose.Invoke();
            }
        }
    }
}
