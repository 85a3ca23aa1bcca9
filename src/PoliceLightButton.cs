/*
 * Controls a police-light toggle that blinks a light image and switches the police car's sound,
 * remembering the choice in PlayerPrefs under IsLightOn. The toggle and the StartCheck
 * notification both lead into StartBlink, while a coroutine started in Start keeps running and
 * flips the sprite only while doBlick is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//警灯控制
public class PoliceLightButton : MonoBehaviour {
    public Sprite[] lightSprites;
    public Image lightImage;
    int i = 0;
    public Toggle toggle;

    public float blinkTime = 0.5f;
    public bool doBlick = true;


    public void Awake()
    {
        lightImage.gameObject.SetActive(false);
    }
    void Start()
    {
        toggle.onValueChanged.AddListener(StartBlink);

        StartCoroutine(Blink());

        doBlick = false;

        NotificationCenter.DefaultCenter.AddObserver(this, "StartCheck");
    }

    public void Update()
    {
    }

    public void StartCheck()
    {
        if (GameRunCtrl.GetSingle().policeCar)
        {
            // A missing key counts as on, so the light starts enabled the first time; setting
            // toggle.isOn raises onValueChanged only when the value changes, so StartBlink is also
            // called directly.
            if (PlayerPrefs.GetInt("IsLightOn", 1) == 1)
            {
                toggle.isOn = true;
                GameRunCtrl.GetSingle().policeCar.PlaySound();
                StartBlink(true);
            }
            else
            {
                toggle.isOn = false;
                StartBlink(false);
                GameRunCtrl.GetSingle().policeCar.StopSound();


            }
        }
    }


    /// <summary>
    /// 灯光闪烁
    /// </summary>
    public void StartBlink(bool isON)
    {
        if (isON)
        {
            doBlick = true;
            lightImage.gameObject.SetActive(true);

            PlayerPrefs.SetInt("IsLightOn", 1);
            GameRunCtrl.GetSingle().policeCar.PlaySound();

        }
        else
        {
            doBlick = false;
            lightImage.gameObject.SetActive(false);

            PlayerPrefs.SetInt("IsLightOn", 0);
            GameRunCtrl.GetSingle().policeCar.StopSound();
        }



    }

    public void StopBlink()
    {


    }


    public void ChangeSprit()
    {
        // Alternates between the two sprites on each call, so lightSprites needs at least two
        // entries.
        if (i == 0)
        {
            lightImage.sprite = lightSprites[0];
            i = 1;
        }
        else
        {
            lightImage.sprite = lightSprites[1];
            i = 0;
        }

    }

    IEnumerator Blink()
    {
        while (true)
        {
            // Waits blinkTime before each check, so with 0.5 the sprite flips twice a second while
            // blinking.
            yield return new WaitForSeconds(blinkTime);
            if (doBlick)
            {
                ChangeSprit();
            }
        }
    }
}
