/*
 * Shows the player's oil, boost or EMP count, chosen by _moneyType, by polling user data every
 * half second in the DoUpdate loop and passing the value to FreashCoins. When the VIP2 preference
 * is 1, polling stops and the text shows ∞ instead; FreshNumberState runs in Awake and on the
 * matching notification.
 */
using UnityEngine;
using System.Collections;


public class WeaponShow : Coins {

    public moneyType _moneyType;

    public enum moneyType
    {
        oil,
        boost,
        EMP
    }


    bool doUpdate = true;


    /// <summary>
    /// 必须重写Coin的Awake 不然会报错
    /// </summary>
    public new void Awake()
    {
        FreshNumberState();

        NotificationCenter.DefaultCenter.AddObserver(this, "FreshNumberState");

    }

    public  void FreshNumberState()
    {
        if(PlayerPrefs.GetInt("VIP2")==1)
        {
            // Ending the loop and its pending refresh keeps the "∞" text from being overwritten.
            doUpdate = false;
            StopAllCoroutines();
            text.text = "∞";
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }
    public override IEnumerator DoUpdate()
    {

        while (doUpdate)
        {

            // When TimeManager.scale is zero, the half-second wait uses a real-time helper instead
            // of WaitForSeconds, which follows Unity's scaled time.
            if (TimeManager.scale == 0)
            {

                yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
            }
            else
            {

                yield return new WaitForSeconds(0.5f);
            }

            if (_moneyType == moneyType.oil)
            {

                FreashCoins(Main.Sington().GetUserData().oil);
            }
            else if (_moneyType == moneyType.boost)
            {
                FreashCoins(Main.Sington().GetUserData().boost);
            }
            else if (_moneyType == moneyType.EMP)
            {
                FreashCoins(Main.Sington().GetUserData().EMP);
            }
        }

        yield return null;


    }
}
