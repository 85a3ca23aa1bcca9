using eeGames.Widget;

/// <summary>
/// Shows and hides the UITween groups by name.
/// </summary>
public class UITweenCtrl {

	static UITweenCtrl single = new UITweenCtrl();

	public static UITweenCtrl SingTon()
	{
		return single;
	}

	public void Show(string name)
	{
		UITween.ShowTween(name);
	}

	public void Hide(string name)
	{
		UITween.HideTween(name);
	}

	public void SetHide(string name)
	{
		UITween.SetHideTween(name);
	}
}
