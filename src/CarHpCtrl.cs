using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HP bar of the police car.
/// </summary>
public class CarHpCtrl : MonoBehaviour
{
    public Image hpImage;

    public void SetHp(float hp)
    {
        hpImage.fillAmount = hp;
    }
}
