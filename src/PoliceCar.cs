/*
 * Drives a player-controlled police car. Update fetches this car's stats from Main by carName and
 * applies them once through SetData. FixedUpdate sends the joystick axes to the car controller,
 * rights the car after it stays above y 1 for more than 5 seconds, and ends the game when HP runs
 * out. Collisions are sorted by the other object's layer and deduct HP scaled by impact speed,
 * refresh the damage effect and HP bar, and make the car invincible for hitDelayTime seconds. HP
 * only drops after SetDamageFlag(true) has been called.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour
{
    public CarControllerV1_9 car;
    public float HP = 100;
    public float MaxHP = 100;
    public float ATT = 10;
    public float DEF = 20;
    public bool isInvincible;
    public float hitDelayTime = 1;
    public ChangeColor effect;
    public ParticleSystem boostEffect;
    public ParticleSystem smoke;

    public float boostSpeed = 30;
    public float maxSpeed = 25;
    public GameObject light;
    public CarHpCtrl hpbar;
    public GameObject hitCarEffect;
    public string carName = "Car1";
    public GameObject oil;
    public GameObject EMP;
    float oldSpeed;
    bool doOnce = true;
    float resetCarTime = 0;
    bool damageFlag = false;
    public GameDataEditor.GDECarData carData = null;


    void Start()
    {

    }

    /// <summary>
    /// MaxHP takes the data's HP as well, so the car starts at full health. The speed goes to the
    /// controller's maxSpeed, not to this class's maxSpeed field, which only KeepBoostTime uses.
    /// </summary>
    public void SetData(GameDataEditor.GDECarData _carData)
    {
        HP = _carData.HP;
        MaxHP = _carData.HP;
        DEF = _carData.defense;
        GetComponent<CarControllerV1_9>().maxSpeed = _carData.speed;
        Debug.Log("_carData.speed:" + _carData.speed);
        Debug.Log("===========SetData(GDECarData _carData)");
    }

    public void SetDamageFlag(bool flag)
    {
        damageFlag = flag;
    }

    public void Damage(float damageHp)
    {
        // While the flag is false, collisions still play effects and start invincibility, but HP
        // stays unchanged.
        if (damageFlag == true)
        {
            HP = HP - damageHp;
        }
    }

    public float GetHurt()
    {
        // HP is clamped to [0, MaxHP], then the lost fraction is returned. For example, HP 25 of
        // MaxHP 100 gives 0.75.
        HP = Mathf.Clamp(HP, 0, MaxHP);
        return (MaxHP - HP) / MaxHP;
    }

    public void PlaySound()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtTransform("police", this.transform);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("police");
        light.SetActive(true);
    }

    public void StopSound()
    {
        DarkTonic.MasterAudio.MasterAudio.StopBus("police");
        light.SetActive(false);
    }

    void OnDestroy()
    {
        StopSound();
    }

    void Update()
    {
        // Main is asked again every frame until it returns data, and doOnce makes sure SetData
        // runs only the first time.
        if (carData == null) carData = Main.Sington().GetCarData(carName);

        if (doOnce == true && carData != null)
        {
            SetData(carData);
            doOnce = false;
        }
    }

    void FixedUpdate()
    {
        car.motorInput = CnControls.CnInputManager.GetAxis("Vertical");
        car.targetStreet = CnControls.CnInputManager.GetAxis("Horizontal");

        if (Input.GetKeyDown(KeyCode.Return) && Main.Sington().DebugVersion)
        {
            HP = MaxHP * 0.5f;
        }

        // The timer counts time spent above 1 unit and resets as soon as the car is back down.
        // After 5 seconds, pitch and roll are zeroed and the heading is kept.
        if (transform.position.y > 1.0f)
        {
            resetCarTime += Time.deltaTime;
            if (resetCarTime > 5)
            {
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                effect.ReSetEffect();
                resetCarTime = 0;
            }
        }
        else { resetCarTime = 0; }

        // HP is refilled to MaxHP, so this branch runs once per depletion instead of on every
        // physics step. The camera switches to this car before GameOver.
        if (HP <= 0 && GameRunCtrl.GetSingle().iswin == false)
        {
            GameRunCtrl.GetSingle().mainCamera.ChangeTargetNow(this.transform);
            HP = MaxHP;

            Main.Sington().Play2DSound("PoliceHit");
            GameRunCtrl.GetSingle().GameOver();

            smoke.Play();
        }
    }

    void ReSetNoInvincible()
    {
        isInvincible = false;
    }

    public void PutOil()
    {
        Main.Sington().PlaySound("Oil", transform.position, transform);
        Vector3 pos = transform.position;
        pos.y = 0.1f;
        // The oil is placed just above the ground and turned 90 degrees on x to lie flat. Copying
        // the prefab's name removes the "(Clone)" suffix that Unity adds.
        GameObject obj = GameObject.Instantiate(oil, pos, Quaternion.Euler(90, 0, 0)) as GameObject;
        obj.name = oil.name;
    }

    public void PutEMP()
    {
        GameObject effect = GameObject.Instantiate(EMP, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;
        // The EMP is parented to the car and its local position and rotation are zeroed, so it
        // moves with the car.
        effect.transform.parent = transform;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localEulerAngles = Vector3.zero;
    }

    public void Boost()
    {
        Main.Sington().PlaySound("Boost", transform.position, transform);
        // Velocity is pointed along the car's forward axis at the current speed plus 20, which
        // drops any sideways drift. For example, 15 becomes 35. KeepBoostTime runs one second
        // later.
        rigidbody.velocity = transform.forward * (rigidbody.velocity.magnitude + 20);
        boostEffect.emissionRate = 25;
        Invoke("KeepBoostTime", 1.0f);
    }

    void KeepBoostTime()
    {
        boostEffect.emissionRate = 0;

        // After the boost, speed above maxSpeed is cut back to it, so 35 becomes 25 with the
        // default values.
        if (rigidbody.velocity.magnitude > maxSpeed)
            rigidbody.velocity = rigidbody.velocity.normalized * maxSpeed;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Slow contacts are ignored even before invincibility is checked.
        if (collision.relativeVelocity.magnitude < 5)//碰撞速度
            return;

        if (isInvincible == true) return;

        //碰到犯人
        if (LayerMask.LayerToName(collision.gameObject.layer) == "Criminal")
        {
            // The contact point is converted to local space. A positive z means the hit is in
            // front, costing 0.3 times the impact speed; otherwise it costs 0.7 times. At impact
            // speed 10 that is 3 HP or 7 HP.
            float dirct = transform.InverseTransformPoint(collision.contacts[0].point).z;
            if (dirct > 0)
            {
                Damage(0.3f * collision.relativeVelocity.magnitude);
            }
            if (dirct <= 0)
            {
                Damage(0.7f * collision.relativeVelocity.magnitude);
            }

            effect.HitEffect();
            effect.SetHurt(GetHurt());
            hpbar.SetHp(HP / MaxHP);
            isInvincible = true;
            GameObject hitEffect = GameObject.Instantiate(hitCarEffect, collision.contacts[0].point, Quaternion.Euler(0, 0, 0)) as GameObject;
            hitEffect.transform.parent = transform;

            collision.gameObject.GetComponent<CriminalCar>().HitWithPoliceCar(collision);

            // Until this runs, every collision returns early at the invincibility check.
            Invoke("ReSetNoInvincible", hitDelayTime);
        }

        //撞到墙壁
        if (LayerMask.LayerToName(collision.gameObject.layer) == "Default")
        {
            // Walls cost 0.1 times the impact speed and spawn no hit particle.
            Damage(0.1f * collision.relativeVelocity.magnitude);
            effect.HitEffect();
            effect.SetHurt(GetHurt());
            hpbar.SetHp(HP / MaxHP);
            isInvincible = true;

            Invoke("ReSetNoInvincible", hitDelayTime);
        }

        if (LayerMask.LayerToName(collision.gameObject.layer) == "EyeCamLayer")
        {
            // This layer costs 0.5 times the impact speed regardless of direction.
            Damage(0.5f * collision.relativeVelocity.magnitude);
            effect.HitEffect();
            effect.SetHurt(GetHurt());
            hpbar.SetHp(HP / MaxHP);
            isInvincible = true;
            GameObject hitEffect = GameObject.Instantiate(hitCarEffect, collision.contacts[0].point, Quaternion.Euler(0, 0, 0)) as GameObject;
            hitEffect.transform.parent = transform;
            Invoke("ReSetNoInvincible", hitDelayTime);
        }

        //碰到npc
        if (LayerMask.LayerToName(collision.gameObject.layer) == "NPC")
        {
            // NPC hits use the same front/rear split as criminals, but the other car is not
            // notified.
            float dirct = transform.InverseTransformPoint(collision.contacts[0].point).z;
            if (dirct > 0)
            {
                Damage(0.3f * collision.relativeVelocity.magnitude);
            }
            if (dirct <= 0)
            {
                Damage(0.7f * collision.relativeVelocity.magnitude);
            }
            effect.SetHurt(GetHurt());
            effect.HitEffect();
            hpbar.SetHp(HP / MaxHP);
            isInvincible = true;
            GameObject hitEffect = GameObject.Instantiate(hitCarEffect, collision.contacts[0].point, Quaternion.Euler(0, 0, 0)) as GameObject;
            hitEffect.transform.parent = transform;
            Invoke("ReSetNoInvincible", hitDelayTime);
        }
    }
}
