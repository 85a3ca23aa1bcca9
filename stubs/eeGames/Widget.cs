// Stand-in for the eeGames widget manager: widget prefabs pushed on a stack by name, UITween show/hide groups by name.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace eeGames.Widget
{
    public enum WidgetName
    {
        ShopPanle,
        DailyPanle,
        SettingPanel,
        LevelSelectPanel
    }

    public class Widget : MonoBehaviour
    {
        internal WidgetName id;

        protected virtual void Awake()
        {
        }

        // Called from OnDestroy: takes the widget off the manager's stack.
        protected void DestroyWidget()
        {
            WidgetManager.Remove(this);
        }
    }

    public class WidgetManager : MonoBehaviour
    {
        static WidgetManager instance;
        readonly List<Widget> stack = new List<Widget>();

        static WidgetManager()
        {
            Engine.OnReset += () => instance = null;
        }

        // The scene's WidgetManager (widgets are parented under it), made on first use if there is none.
        public static WidgetManager Instance
        {
            get
            {
                if (!instance)
                {
                    new GameObject("WidgetManager").AddComponent<WidgetManager>();
                }
                return instance;
            }
        }

        public int nowStackSize
        {
            get { return stack.Count; }
        }

        void Awake()
        {
            instance = this;
        }

        public void Push(WidgetName name)
        {
            if (GetWidget(name))
            {
                return;
            }
            GameObject go = (GameObject)Instantiate(Resources.Load(name.ToString()));
            go.transform.SetParent(transform, false);
            Widget w = go.GetComponent<Widget>();
            w.id = name;
            stack.Add(w);
            Debug.Log("WidgetManager: push " + name + ", stack " + stack.Count);
        }

        public Widget GetWidget(WidgetName name)
        {
            return stack.Find(w => w.id == name);
        }

        public void HideLastOne(bool destroy)
        {
            Widget w = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            Debug.Log("WidgetManager: pop " + w.id + ", stack " + stack.Count);
            if (destroy)
            {
                Destroy(w.gameObject);
            }
            else
            {
                w.gameObject.SetActive(false);
            }
        }

        internal static void Remove(Widget w)
        {
            if (instance && instance.stack.Remove(w))
            {
                Debug.Log("WidgetManager: pop " + w.id + ", stack " + instance.stack.Count);
            }
        }
    }

    // Shows (scales to its scale at Awake, or one if that was zero) or hides (scales to zero) over showTime;
    // every live UITween with the same tweenName answers the static calls.
    public class UITween : MonoBehaviour
    {
        static readonly List<UITween> live = new List<UITween>();
        public string tweenName;
        public float showTime = 0.5f;
        Vector3 shownScale;
        Tween tween;

        static UITween()
        {
            Engine.OnReset += live.Clear;
        }

        void Awake()
        {
            shownScale = transform.localScale == Vector3.zero ? Vector3.one : transform.localScale;
            tween = null;
            live.Add(this);
        }

        void OnDestroy()
        {
            live.Remove(this);
        }

        public static void ShowTween(string name)
        {
            foreach (UITween t in live.FindAll(t => t.tweenName == name))
            {
                t.ScaleTo(t.shownScale);
            }
        }

        public static void HideTween(string name)
        {
            foreach (UITween t in live.FindAll(t => t.tweenName == name))
            {
                t.ScaleTo(Vector3.zero);
            }
        }

        public static void SetHideTween(string name)
        {
            foreach (UITween t in live.FindAll(t => t.tweenName == name))
            {
                t.SetHide();
            }
        }

        public void ShowAllThisName()
        {
            ShowTween(tweenName);
        }

        public void HideAllThisName()
        {
            HideTween(tweenName);
        }

        public void SetHide()
        {
            if (tween != null)
            {
                tween.Kill();
            }
            transform.localScale = Vector3.zero;
        }

        void ScaleTo(Vector3 scale)
        {
            if (tween != null)
            {
                tween.Kill();
            }
            tween = transform.DOScale(scale, showTime);
        }
    }
}
