// Stand-in for 2D Toolkit: sprites and text meshes hold their values; UI items send their click message to a target.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string CurrentSpriteName { get; private set; }
    public Color color { get; set; } = Color.white;
    public Vector3 scale { get; set; } = Vector3.one;

    public void SetSprite(string spriteName)
    {
        CurrentSpriteName = spriteName;
    }
}

public class tk2dTiledSprite : MonoBehaviour
{
    public Vector2 dimensions { get; set; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = "";

    /// <summary>
    /// Does nothing here, whereas 2D Toolkit rebuilds the text mesh from pending changes when
    /// Commit is called.
    /// </summary>
    public void Commit()
    {
    }
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    public virtual void Click()
    {
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
        {
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
        }
    }
}

public class tk2dUIToggleButton : tk2dUIItem
{
    bool isOn;
    public event Action<tk2dUIToggleButton> OnToggle;

    public bool IsOn
    {
        get { return isOn; }
        set
        {
            if (isOn != value)
            {
                isOn = value;
                if (OnToggle != null)
                {
                    OnToggle(this);
                }
            }
        }
    }

    public override void Click()
    {
        IsOn = !IsOn;
        base.Click();
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
}

public class tk2dUIScrollbar : MonoBehaviour
{
}
