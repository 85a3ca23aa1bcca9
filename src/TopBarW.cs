/*
 * Top bar widget whose buttons open panels through WidgetManager. Daily and settings each toggle
 * their own panel, while cash and the three weapon buttons open the shop and call its cash or item
 * handler. It keeps the daily button's light in step with today's ad reward flag. Going back steps
 * through the widget stack, or moves to the Cover scene when the stack is empty.
 */
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TopBarW : Widget
{
    public ThreeStateButton settingButton;
    public ThreeStateButton dailyButton;
    public Button cashButton;
    public Button OilButton;
    public Button boostButton;
    public Button EMPButton;

    protected override void Awake()
    {
        dailyButton._button.onClick.AddListener(OnDailyClick);
        cashButton.onClick.AddListener(OnCashClick);
        settingButton._button.onClick.AddListener(OnSettingClick);
        OilButton.onClick.AddListener(OnWeaponClick);
        boostButton.onClick.AddListener(OnWeaponClick);
        EMPButton.onClick.AddListener(OnWeaponClick);
    }
    // Use this for initialization
    void Start()
    {
        SetAllUnchoosed();
        // The registered names match methods here; DailyBonusControl.OnBack posts "OnPanelBack".
        NotificationCenter.DefaultCenter.AddObserver(this, "SetAllUnchoosed");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshRedPointSymbol");
        NotificationCenter.DefaultCenter.AddObserver(this, "OnPanelBack");
        // The event is static, so OnDestroy removes this handler again.
        DailyBonusControl.OnGetReward += FreshRedPointSymbol;
        FreshRedPointSymbol();
    }

    public void FreshRedPointSymbol()
    {
        // Lit while today's ad reward is unclaimed; refreshed after each OnGetReward.
        dailyButton.SetLight(!DailyBonusControl.HasGotAdsReward());
    }

    public void OnBack()
    {
        SetAllUnchoosed();
        // With no widget on the stack, going back leaves for the Cover scene instead.
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.HideLastOne(true);
        }
        else
        {
            ChangeScene.StartChange("Cover", 2);
        }
    }

    void OnPanelBack()
    {
        OnBack();
    }

    void OnDestroy()
    {
        dailyButton._button.onClick.RemoveListener(OnDailyClick);
        cashButton.onClick.RemoveListener(OnCashClick);
        settingButton._button.onClick.RemoveListener(OnSettingClick);
        OilButton.onClick.RemoveListener(OnWeaponClick);
        boostButton.onClick.RemoveListener(OnWeaponClick);
        EMPButton.onClick.RemoveListener(OnWeaponClick);
        DailyBonusControl.OnGetReward -= FreshRedPointSymbol;
        DestroyWidget();
    }


    void OnShopClick()
    {
        SetAllUnchoosed();
        WidgetManager.Instance.Push(WidgetName.ShopPanle);
    }

    public void OnCashClick()
    {
        OnShopClick();
        ShopPanel target = (WidgetManager.Instance.GetWidget(WidgetName.ShopPanle) as ShopPanel);
        target.OnCashButtonClick();
    }

    public void OnWeaponClick()
    {
        OnShopClick();
        ShopPanel target = (WidgetManager.Instance.GetWidget(WidgetName.ShopPanle) as ShopPanel);
        target.OnItenButtonClick();
    }

    public void OnDailyClick()
    {
        // Toggle: a second press on the chosen button goes back instead of pushing again. Clearing
        // both buttons before choosing keeps at most one chosen.
        if (!dailyButton.choosed)
        {
            WidgetManager.Instance.Push(WidgetName.DailyPanle);
            SetAllUnchoosed();
            dailyButton.SetChoosed(true);
        }
        else
        {
            OnBack();
        }
    }

    public void OnSettingClick()
    {
        if (!settingButton.choosed)
        {
            WidgetManager.Instance.Push(WidgetName.SettingPanel);
            SetAllUnchoosed();
            settingButton.SetChoosed(true);
        }
        else
        {
            OnBack();
        }
    }

    public void SetAllUnchoosed()
    {
        dailyButton.SetChoosed(false);
        settingButton.SetChoosed(false);
    }
}
