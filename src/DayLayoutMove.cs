/*
 * Slides a horizontal row of day tiles so the current day, read from DailyBonusControl's DayNumber
 * key, lines up at a fixed spot, clamped near both ends of the row. FreshPosition moves the row
 * once, with an easing coroutine, 0.2 s after Start. With AlwaysUpdatePosition set, Update instead
 * sets the position every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DayLayoutMove : MonoBehaviour
{
    public RectTransform LayoutRoot;
    public DailyBonusControl dailyBonusControl;

    public HorizontalLayoutGroup horizontalLayoutGroup;

    public int showNumber = 5;

    public float offset_XX;

    public bool canMove = true;

    public bool AlwaysUpdatePosition;

    float LayoutRootX;

    void Start()
    {
        if (dailyBonusControl == null)
        {
            dailyBonusControl = GetComponent<DailyBonusControl>();
        }
        if (horizontalLayoutGroup == null)
        {
            horizontalLayoutGroup = GetComponentInChildren<HorizontalLayoutGroup>();
        }

        // LayoutRootX is read in Start before the delayed move runs, so it holds the row's
        // starting position.
        Invoke("FreshPosition", 0.2f);
        LayoutRootX = LayoutRoot.anchoredPosition.x;
    }

    public void FreshPosition()
    {
        if (canMove)
        {
            // Moving the row by minus (anchor x less left padding) puts the chosen anchor where x
            // equals padding.left stood before the move, shifted by offset_XX.
            float target_X = (LayoutRoot.anchoredPosition.x - (GetX() - horizontalLayoutGroup.padding.left) + offset_XX);
            StartCoroutine(DoLerp(LayoutRoot, target_X, .5f, () => { }));
        }
        else
        {
           // When moving is off, the scroll view is frozen as well.
           GetComponentInChildren<ScrollRect>().enabled = false;
        }
    }

    public float GetX()
    {
        int dayNumber = PlayerPrefs.GetInt(dailyBonusControl.DayNumber);

        if (dayNumber <= 0)
        {
            dayNumber = 0;
        }

        // Odd showNumber, e.g. 5, gives center 3. Days 0 to 3 use tile index 2, the middle of the
        // first five. With seven tiles, days above 4 use index 4, the middle of the last five.
        // Even showNumber, e.g. 4, also gives 3, and early days use the midpoint of tiles 1 and 2,
        // between the middle two of the first four.
        if (showNumber % 2 == 1)
        {
            if (dayNumber <= (showNumber + 1) / 2)
            {
                dayNumber = (showNumber + 1) / 2;
                return dailyBonusControl.dayList[dayNumber - 1].GetComponent<RectTransform>().anchoredPosition.x;
            }
            else if (dailyBonusControl.dayList.Count > (showNumber + 1) / 2 && dayNumber > dailyBonusControl.dayList.Count - (showNumber + 1) / 2)
            {
                dayNumber = dailyBonusControl.dayList.Count - (showNumber + 1) / 2;
                return dailyBonusControl.dayList[dayNumber].GetComponent<RectTransform>().anchoredPosition.x;
            }

            return dailyBonusControl.dayList[dayNumber].GetComponent<RectTransform>().anchoredPosition.x;
        }
        else
        {
            if (dayNumber <= (showNumber + 2) / 2)
            {
                dayNumber = (showNumber + 2) / 2;
                float value = 0.5f * (dailyBonusControl.dayList[dayNumber - 1].GetComponent<RectTransform>().anchoredPosition.x
                    + dailyBonusControl.dayList[dayNumber - 2].GetComponent<RectTransform>().anchoredPosition.x);
                return value;
            }
            else if (dailyBonusControl.dayList.Count > (showNumber + 2) / 2 && dayNumber > dailyBonusControl.dayList.Count - (showNumber + 2) / 2)
            {
                dayNumber = dailyBonusControl.dayList.Count - (showNumber + 2) / 2;
                float value = 0.5f * (dailyBonusControl.dayList[dayNumber].GetComponent<RectTransform>().anchoredPosition.x
                    + dailyBonusControl.dayList[dayNumber - 1].GetComponent<RectTransform>().anchoredPosition.x);
                return value;
            }
            return dailyBonusControl.dayList[dayNumber].GetComponent<RectTransform>().anchoredPosition.x;
        }        
    }

    //保持每帧移动
    public void Update()
    {
        if (AlwaysUpdatePosition)
        {
            // Uses the fixed starting x rather than the current one, so repeating this every frame
            // does not keep shifting the row.
            float target_X = (LayoutRootX - (GetX() - horizontalLayoutGroup.padding.left) + offset_XX);
            LayoutRoot.anchoredPosition = new Vector2(target_X, LayoutRoot.anchoredPosition.y);
        }
    }

    /// <summary>
    /// Do linear interpolation
    /// </summary>
    /// <param name="c">Rect transform you want to interpolate</param>
    /// <param name="to">To position of rect transform</param>
    /// <param name="time">For how long we want to interpolate</param>
    /// <returns></returns>
    public IEnumerator DoLerp(RectTransform c, float to, float time, System.Action callback)
    {
        // Each frame lerps from the current x, not the start, so the move eases out. The last step
        // has t above 1, which Mathf.Lerp clamps to the target.
        float timer = 0;

        while (timer <= time)
        {
            timer += Time.deltaTime;

            c.anchoredPosition = new Vector2(Mathf.Lerp(c.anchoredPosition.x, to, timer/time), c.anchoredPosition.y);

            yield return null;
        }

        c.anchoredPosition = new Vector2(to, c.anchoredPosition.y);

        if (callback != null)
            callback();
    }
}
