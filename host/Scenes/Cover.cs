// The host's Cover (title) scene and the prefabs it loads: ExitGame and changer.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterCover()
    {
        Engine.RegisterScene("Cover", () =>
        {
            GameObject root = Obj("Cover");
            Cover cover = root.AddComponent<Cover>();
            cover.sound = Tk2dButton<tk2dUIToggleButton>("SoundToggle", root.transform, null, null);
            cover.music = Tk2dButton<tk2dUIToggleButton>("MusicToggle", root.transform, null, null);
            Tk2dButton<tk2dUIItem>("SettingButton", root.transform, root, "OnSetting");
            Tk2dButton<tk2dUIItem>("HelpButton", root.transform, root, "OnHelp");
            Tk2dButton<tk2dUIItem>("CarButton", root.transform, root, "OnCarSelect");
            Tk2dButton<tk2dUIItem>("QuitButton", root.transform, root, "OnQuit");
            GameObject rate = Obj("RatemeHandler");
            rate.AddComponent<WelbeVel.Rateme.RatemeHandler>().ProductName = "Police Chase";
            rate.AddComponent<WelbeVel.Rateme.RatemeLevelHandler>();
            Label("GameNameText", root.transform).gameObject.AddComponent<GameNameTextSetter>().Prefix = "Do you like ";
            GameLinks links = Add<GameLinks>("GameLinks", root.transform);
            UIButton("FacebookButton", links.transform, links, "FaceBookButton");
            UIButton("TwitterButton", links.transform, links, "TwitterButton");
            UIButton("MoreGamesButton", links.transform, links, "MoreGameButton");
            links.removeAdsSprite = UIButton("RemoveAdsButton", links.transform, links, "RemoveAdButton").gameObject.AddComponent<tk2dSprite>();
            links.isRemoveAds = true;
        });
        Engine.RegisterPrefab("ExitGame", () => Obj("ExitGame"));
        Engine.RegisterPrefab("changer", () =>
        {
            GameObject go = Obj("changer");
            go.AddComponent<ChangeScene>().image = new Texture2D(1, 1);
            return go;
        });
    }
}
