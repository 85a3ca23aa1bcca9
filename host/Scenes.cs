// The host's scene and prefab assembly, in code: each Scenes/*.cs file adds a Register* method.
using System;
using System.Reflection;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Registers every scene and prefab (each static Register* method of this class).</summary>
    public static void RegisterAll()
    {
        foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (m.Name.StartsWith("Register") && m.Name != "RegisterAll")
            {
                m.Invoke(null, null);
            }
        }
    }

    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>A uGUI button whose inspector onClick calls a method of target (none when method is null).</summary>
    public static Button UIButton(string name, Transform parent, UnityEngine.Object target = null, string method = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        if (method != null)
        {
            b.onClick.AddPersistentListener(target, method);
        }
        return b;
    }

    /// <summary>A 2D Toolkit button that sends message to target when clicked.</summary>
    public static T Tk2dButton<T>(string name, Transform parent, GameObject target, string message) where T : tk2dUIItem
    {
        T item = Add<T>(name, parent);
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = message ?? "";
        return item;
    }

    /// <summary>A UITween group named name, shown or hidden (scale zero) at the start.</summary>
    public static UITween NamedTween(string name, Transform parent, bool shown)
    {
        UITween tween = Add<UITween>(name, parent);
        tween.tweenName = name;
        tween.transform.localScale = shown ? Vector3.one : Vector3.zero;
        return tween;
    }

    /// <summary>A ThreeStateButton with its Button, Image, red point and selected image.</summary>
    public static ThreeStateButton StateButton(string name, Transform parent)
    {
        ThreeStateButton b = UIButton(name, parent).gameObject.AddComponent<ThreeStateButton>();
        b._button = b.GetComponent<Button>();
        b.redPoint = Add<Image>(name + "RedPoint", b.transform);
        b.selectedObj = Add<Image>(name + "Selected", b.transform).gameObject;
        return b;
    }
}
