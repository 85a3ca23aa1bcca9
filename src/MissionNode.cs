using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of a guide step: init reads its extra data, start activates it, complete ends it.
/// </summary>
public class MissionNode : MonoBehaviour
{
    public bool isActive;
    public Dictionary<string, object> exData = new Dictionary<string, object>();

    public virtual void MissionInit()
    {
        GetExData();
    }

    public virtual void GetExData()
    {
    }

    public virtual void MissionStart()
    {
        isActive = true;
    }

    public virtual void MissionComplete()
    {
        isActive = false;
    }

    public void RegisterValue<T>(T value, string name)
    {
        exData[name] = value;
    }
}
