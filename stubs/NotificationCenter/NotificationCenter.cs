// Stand-in for NotificationCenter: each live observer of a name gets that name sent to it as a message.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    static NotificationCenter defaultCenter;
    readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    static NotificationCenter()
    {
        Engine.OnReset += () => defaultCenter = null;
    }

    public static NotificationCenter DefaultCenter
    {
        get { return defaultCenter ?? (defaultCenter = new NotificationCenter()); }
    }

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            observers[name] = list = new List<Component>();
        }
        if (!list.Contains(observer))
        {
            list.Add(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (observers.TryGetValue(name, out list))
        {
            list.RemoveAll(o => o == null);
            foreach (Component o in list.ToArray())
            {
                if (o)
                {
                    // The sender goes unused and the message carries no argument, whereas
                    // NotificationCenter passes each observer a Notification holding the sender
                    // and name.
                    o.SendMessage(name);
                }
            }
        }
    }
}
