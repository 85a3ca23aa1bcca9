// The host's menu scenes Help, Setting, Loading and LeaveGameLoading, and the FadeCanvas prefab.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterMenus()
    {
        Engine.RegisterScene("Help", () =>
        {
            GameObject root = Obj("Help");
            root.AddComponent<Help>();
            Tk2dButton<tk2dUIItem>("HelpBackButton", root.transform, root, "OnBack");
            HelpDescription d = Add<HelpDescription>("HelpDescription", root.transform);
            d.cursorSprite = Add<tk2dSprite>("Cursor", d.transform);
            d.cursor = d.cursorSprite.transform;
            d.initColor = new Color(1, 1, 1, 0);
            d.showColor = Color.white;
            d.keyboardSoundEffect = Add<AudioSource>("KeyboardSound", root.transform);
            d.maskers = new Transform[3];
            d.maskerLocalPositionLimit = new Vector2[] { new Vector2(-2, 2), new Vector2(-3, 3), new Vector2(-1, 1) };
            for (int i = 0; i < 3; i++)
            {
                d.maskers[i] = Obj("Mask" + (i + 1), d.transform).transform;
                d.maskers[i].localPosition = new Vector3(d.maskerLocalPositionLimit[i].x, -i, 0);
            }
        });
        Engine.RegisterScene("Setting", () =>
        {
            GameObject root = Obj("Setting");
            Setting setting = root.AddComponent<Setting>();
            tk2dSprite[] ctrl = new tk2dSprite[3];
            for (int i = 0; i < 3; i++)
            {
                ctrl[i] = Tk2dButton<tk2dUIItem>("Ctrl" + (i + 1), root.transform, root, "SetCtrl" + (i + 1)).gameObject.AddComponent<tk2dSprite>();
            }
            setting.ctrl1 = ctrl[0];
            setting.ctrl2 = ctrl[1];
            setting.ctrl3 = ctrl[2];
            Tk2dButton<tk2dUIItem>("SettingBackButton", root.transform, root, "OnCover");
        });
        Engine.RegisterScene("Loading", () =>
        {
            Loading loading = Add<Loading>("Loading");
            loading.LoadingText = Label("LoadingText", loading.transform, "0%");
            loading.LoadingImage = Add<Image>("LoadingBar", loading.transform);
            loading.LoadingImage.fillAmount = 0;
        });
        Engine.RegisterScene("LeaveGameLoading", () =>
        {
            leaveGameLoading leave = Add<leaveGameLoading>("LeaveGameLoading");
            leave.loader = Obj("Loader", leave.transform).transform;
        });
        Engine.RegisterPrefab("FadeCanvas", () =>
        {
            FadeEffect fade = Add<FadeEffect>("FadeCanvas");
            fade.fader = Add<Image>("Fader", fade.transform);
            fade.fader.color = new Color(0, 0, 0, 0);
            return fade.gameObject;
        });
    }
}
