/*
 * Shows a selectable car model in a locked or unlocked state and can spin it. setLock works as a
 * toggle guard. Setlock runs only while it is true and then clears it, and UnLock runs only while
 * it is false and then sets it, so a repeated call does nothing. Awake puts every car in the
 * locked look first. Start registers this object with NotificationCenter under the name of
 * ResetRotation.
 */
using UnityEngine;

public class CarSelectButton : MonoBehaviour
{
    public string carName = "car";
    public int needMoney = 1000;
    public float needRealMoney = 1.99f;
    public string needRealMoneyKey;
    public GameObject carModel;
    public Renderer carModelRender;
    public LensFlare[] carlights;
    public bool useRota;
    public bool islock;
    public float speed = 0.1f;
    public float deFense = 0.4f;
    public float hp = 0.5f;
    public float carRotationSpeed = 5;
    public bool setLock = true;
    //Awake is always called before any Start functions
    void Awake()
    {
        Setlock();
    }

    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetRotation");
    }
    public void Setlock()
    {
        if (setLock)
        {
            setLock = false;
            if (carModelRender == null)
            {
                // The renderer is filled in lazily from carModel when it was not assigned in the
                // inspector.
                carModelRender = carModel.renderer;
            }
            for (int i = 0; i < carlights.Length; i++)
            {
                // Stops HOTween tweens so that a brightness fade started by UnLock cannot raise a
                // light again after it is set to 0.
                Holoville.HOTween.HOTween.Kill();

                carlights[i].brightness = 0f;
            }
            // The locked look is a black tint with _white at 0.5. UnLock reverses both values.
            carModelRender.material.SetColor("_Color", new Color(0, 0, 0, 1));
            carModelRender.material.SetFloat("_white", 0.5f);
        }
    }
    public void UnLock()
    {
        if (!setLock)
        {
            setLock = true;
            if (carModelRender == null)
            {
                carModelRender = carModel.renderer;
            }
            carModelRender.material.SetColor("_Color", new Color(1, 1, 1, 1));
            carModelRender.material.SetFloat("_white", 0);
            for (int i = 0; i < carlights.Length; i++)
            {
                // Each lens flare fades from its current brightness up to 0.8 over 0.4 seconds.
                Holoville.HOTween.HOTween.To(carlights[i], 0.4f, new Holoville.HOTween.TweenParms().Prop("brightness",0.8f)); 
            }

        }
    }
    // Update is called once per frame
    void Update()
    {
        if (useRota)
        {
            // Spins about the model's local z axis at carRotationSpeed degrees per second. For
            // example, 5 turns it 5 degrees each second.
            carModel.transform.Rotate(new Vector3(0, 0, carRotationSpeed * Time.deltaTime));
        }
    }
    public void ResetRotation()
    {
        // Keeps the current x angle, sets y to 136 and sets z to 0, which undoes the spin from
        // Update.
        carModel.transform.localEulerAngles = new Vector3(carModel.transform.localEulerAngles.x,136,0);
    }
}
