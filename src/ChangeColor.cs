using UnityEngine;

/// <summary>
/// Tints the car body: a short red flash on a hit, and darker the more it is hurt.
/// </summary>
public class ChangeColor : MonoBehaviour
{
    public Renderer carRender;
    public Color hitColor = new Color(1, 0, 0);
    public float hitTime = 0.1f;
    float hurt;

    public void HitEffect()
    {
        carRender.material.color = hitColor;
        Invoke("ReSetEffect", hitTime);
    }

    public void SetHurt(float value)
    {
        hurt = value;
        if (!IsInvoking("ReSetEffect")) ReSetEffect();
    }

    public void ReSetEffect()
    {
        CancelInvoke("ReSetEffect");
        float v = 1 - hurt * 0.5f;
        carRender.material.color = new Color(v, v, v);
    }
}
