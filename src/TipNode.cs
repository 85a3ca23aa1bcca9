/*
 * A mission step that shows a tip after delayTime seconds and sets TimeManager.scale to 0 while
 * the tip is up. Once a one-second guard has passed, a mouse press completes the step, which
 * restores the tip's parent and the scale.
 */
using UnityEngine;
using DG.Tweening;

/**
 * 全局的tip来源，选择需要读的story内容，在这里开启需要阅读的指导
 **/
public class TipNode : MissionNode
{

    public bool readOver;

    public GameObject tip;

    public bool used;

    public float delayTime = 1;

    public void Awake()
    {
        tip.SetActive(false);
    }

    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<float>(delayTime, "delayTime");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        Invoke("ShowTip", delayTime);
    }

    void ShowTip()
    {
        // transform.root has no parent, so this moves the tip to the top of the scene;
        // MissionComplete puts it back under this node.
        tip.transform.parent = transform.root.parent;
        tip.SetActive(true);
        TimeManager.scale = 0;
        // Mouse presses in the first second after the tip appears are ignored.
        DOVirtual.DelayedCall(1, ReadOver);
    }

    void ReadOver()
    {
        readOver = true;
    }

    void Update()
    {
        if (readOver)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (isActive)
                {
                    MissionComplete();
                }
            }
        }
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
        tip.SetActive(false);
        used = true;
        tip.transform.parent = transform;
        TimeManager.scale = 1;
    }

}
