/*
 * Switches a purchase panel between two layouts: mode 1 shows only the watch-ad button, mode 2
 * shows the real-money and cash buttons and hides the ad button; any other value changes nothing.
 */
using UnityEngine;

public class SetBuyWay : MonoBehaviour {

    public GameObject realMoneyBuyButton;
    public GameObject cashBuyButton;
    public GameObject watchADButton;



    public void SetBuyState(int i=1)
    {
        if (i == 1)
        {
            // Each button is toggled only when its state differs from the target.
            if (realMoneyBuyButton.activeSelf)
            {
                realMoneyBuyButton.SetActive(false);
            }
            if (cashBuyButton.activeSelf)
            {

                cashBuyButton.SetActive(false);
            }
            if (!watchADButton.activeSelf)
            {

                watchADButton.SetActive(true);
            }
        }
        else if (i == 2)
        {
            if (!realMoneyBuyButton.activeSelf)
            {
                realMoneyBuyButton.SetActive(true);
            }
            if (!cashBuyButton.activeSelf)
            {

                cashBuyButton.SetActive(true);
            }
            if (watchADButton.activeSelf)
            {

                watchADButton.SetActive(false);
            }
        }
    }
    

}
