/*
 * Shows the user's money in a Text: Awake sets it once, then a loop started in OnEnable and
 * stopped in OnDisable updates it again every half second of real time, so it still updates while
 * the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Coin counter: shows the user's money, refreshed every half second while enabled.
/// </summary>
public class Coins : MonoBehaviour
{
    public Text text;

    public void Awake()
    {
        FreashCoins(Main.Sington().GetUserData().money);
    }

    public virtual void OnEnable()
    {
        StartCoroutine(DoUpdate());
    }

    public virtual void OnDisable()
    {
        StopAllCoroutines();
    }

    public virtual IEnumerator DoUpdate()
    {
        while (true)
        {
            FreashCoins(Main.Sington().GetUserData().money);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
        }
    }

    public void FreashCoins(int number)
    {
        text.text = "" + number;
    }
}
