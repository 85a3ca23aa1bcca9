// The host's old CarSelect and LevelSelect scenes, and the Dialog notice prefab.
using UnityEngine;
using UnityEngine.UI;
using eeGames.Widget;

public static partial class Scenes
{
    /// <summary>
    /// Registers two scenes and one prefab by name with Engine, each through a lambda that builds
    /// its object tree from scratch; the scene lambdas return nothing, while the Dialog lambda
    /// returns its root GameObject.
    /// </summary>
    static void RegisterOldScenes()
    {
        // The three cars sit in a row 8 units apart on x (Car1 at 0, Car2 at 8, Car3 at 16) under
        // the "cars" transform, and each car's carName is its object name, such as "Car2".
        Engine.RegisterScene("CarSelect", () =>
        {
            GameObject root = Obj("CarSelect");
            CarSelect cs = root.AddComponent<CarSelect>();
            cs.cars = Obj("cars", root.transform).transform;
            // carLists has 3 slots to match the loop count, and slot i gets the car named "Car"
            // plus i + 1.
            cs.carLists = new CarSelectButton[3];
            for (int i = 0; i < 3; i++)
            {
                CarSelectButton car = Add<CarSelectButton>("Car" + (i + 1), cs.cars);
                car.transform.localPosition = new Vector3(i * 8, 0, 0);
                car.carName = car.name;
                car.carModel = Obj(car.name + "Model", car.transform);
                car.carModel.AddComponent<Renderer>();
                // Each car gets a one-element carlights array holding only its own lens flare.
                car.carlights = new[] { Add<LensFlare>(car.name + "Light", car.transform) };
                cs.carLists[i] = car;
            }
            // Each tk2d button is given root and the name of a method; right, left, next and the
            // two unlock buttons are stored on cs, while back and shop are created but not stored.
            cs.rightButton = Tk2dButton<tk2dUIItem>("RightButton", root.transform, root, "OnRight").gameObject;
            cs.leftButton = Tk2dButton<tk2dUIItem>("LeftButton", root.transform, root, "OnLeft").gameObject;
            cs.nextButton = Tk2dButton<tk2dUIItem>("NextButton", root.transform, root, "OnNext").gameObject;
            Tk2dButton<tk2dUIItem>("BackButton", root.transform, root, "OnBack");
            Tk2dButton<tk2dUIItem>("ShopButton", root.transform, root, "OnShop");
            cs.coinUnlockButton = Tk2dButton<tk2dUIItem>("CoinUnlockButton", root.transform, root, "UnlockCar").transform;
            cs.realUnlockButton = Tk2dButton<tk2dUIItem>("RealUnlockButton", root.transform, root, "UnlockCarRealMoney").transform;
            cs.needMoneyText = Add<EasyFontTextMesh>("NeedMoneyText", root.transform);
            cs.needRealMoneyText = Add<EasyFontTextMesh>("NeedRealMoneyText", root.transform);
        });
        Engine.RegisterScene("LevelSelect", () =>
        {
            GameObject root = Obj("LevelSelect");
            LevelSelectCtrl ctrl = root.AddComponent<LevelSelectCtrl>();
            ctrl.levelButtonList = new LevelButton[3];
            // n runs 1 to 3, so lb.level is 1-based while its list slot is n - 1: "Level2Button"
            // has level 2 and sits at index 1.
            for (int n = 1; n <= 3; n++)
            {
                string name = "Level" + n + "Button";
                // The LevelButton goes on the tk2d button's own GameObject, so one object carries
                // both the OnLevel button and the level number.
                LevelButton lb = Tk2dButton<tk2dUIItem>(name, root.transform, root, "OnLevel").gameObject.AddComponent<LevelButton>();
                lb.level = n;
                lb.noOpen = Add<MailAnimator>(name + "NoOpen", lb.transform);
                lb.open = Add<MailAnimator>(name + "Open", lb.transform);
                lb.lockObj = Obj(name + "Lock", lb.transform).transform;
                lb.stars = new tk2dSprite[3];
                for (int k = 0; k < 3; k++)
                {
                    lb.stars[k] = Add<tk2dSprite>(name + "Star" + (k + 1), lb.transform);
                }
                lb.leveltxt = Add<tk2dTextMesh>(name + "Text", lb.transform);
                ctrl.levelButtonList[n - 1] = lb;
            }
            TargetPaper paper = Add<TargetPaper>("TargetPaper", root.transform);
            // The target paper starts at zero scale, so it is not visible until its "TargetPaper"
            // tween or other code scales it up.
            paper.transform.localScale = Vector3.zero;
            paper.gameObject.AddComponent<UITween>().tweenName = "TargetPaper";
            paper.photo = Add<tk2dSprite>("TargetPhoto", paper.transform);
            paper.money = Add<tk2dTextMesh>("TargetMoney", paper.transform);
            ctrl.targetpaper = paper;
            Tk2dButton<tk2dUIItem>("BackButton", root.transform, root, "OnBack");
            Tk2dButton<tk2dUIItem>("ShopButton", root.transform, root, "OnShop");
        });
        // The Dialog prefab provides the infoText label and okButton that the Dialog component
        // reads when it is shown.
        Engine.RegisterPrefab("Dialog", () =>
        {
            GameObject go = Obj("Dialog");
            Dialog d = go.AddComponent<Dialog>();
            d.infoText = Label("InfoText", go.transform);
            d.okButton = UIButton("OkButton", go.transform);
            return go;
        });
    }
}
