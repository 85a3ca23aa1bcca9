/*
 * Drives an in-game item button with a cooldown and a buy fallback. UseItem locks the button and
 * drains a radial mask over cdTime, then restores the normal state; SetNumber shows the held count
 * and reveals the buy button when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using eeGames.Widget;
public class ItemButtonInGame : MonoBehaviour {
    public Image mask;

    public float cdTime = 5f;

    bool isCanUse = true;

    public Text numbertext;

    public Button button;

    public Button buyButton;

    public Text priceText;

    public Text flyText;

    public GameObject intObj;

    public Color enableColor = Color.white, disableColor = Color.white;

    public int price = 2000;

    public UITween buyeffects;

    public void Awake() {
    }
    void Start() {
        buyButton.gameObject.SetActive(false);
        SetNomalState();
        buyeffects.SetHide();
        flyText.text = "-" + price.ToString();
        priceText.text = price.ToString();
    }

    public void UseItem() {
        if (isCanUse) {
            SetWaitState();
            // The mask starts full from SetWaitState and empties linearly; with cdTime 5 it goes
            // from 1 to 0 over 5 seconds, ending just as the Invoke below re-enables the button.
            HOTween.To(mask, cdTime, new TweenParms().Prop("fillAmount", 0).Ease(EaseType.Linear));
            Invoke("SetNomalState", cdTime);
        }
    }

    public void SetNomalState() {

        isCanUse = true;
        button.enabled = true;
        button.GetComponent<Image>().color = enableColor;
        mask.fillAmount = 0;
    }

    public void SetWaitState() {

        isCanUse = false;
        button.enabled = false;
        button.GetComponent<Image>().color = disableColor;
        mask.fillAmount = 1f;
    }

    public void SetTobuyState(bool isBuy=true)
    {
        buyButton.gameObject.SetActive(isBuy);
    }

    public void SetNumber(int number)
    {
        numbertext.text = number.ToString();
        // Non-zero counts leave the buy button as it was.
        if (number == 0)
        {
            SetTobuyState();
        }
    }
}
