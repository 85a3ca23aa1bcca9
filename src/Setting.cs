/*
 * Stores the chosen control scheme under the "Ctrl" PlayerPrefs key and highlights the matching
 * one of three sprites. It then tells the running game, if any, to refresh its controls. Init
 * reads the key, which is 2 when unset, and applies it; Awake sets the static instance.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
	public tk2dSprite ctrl1;
	public tk2dSprite ctrl2;
	public tk2dSprite ctrl3;
	private static Setting _instance;
	
	public static Setting GetInstance()
	{
		return _instance;
	}
	
	public void Awake()
	{
		_instance = this;
	}

	void Start ()
	{
		Init();
	}

	public void Init()
	{
		// Stored value 1 selects SetCtrl1, 0 selects SetCtrl2, and 2 (also the default) selects
		// SetCtrl3. Any other stored value leaves the sprites as they are.
		if( PlayerPrefs.GetInt("Ctrl",2) == 1)
		{
			SetCtrl1();		
		}


		if( PlayerPrefs.GetInt("Ctrl",2) == 0)
		{
			SetCtrl2();
		}

		if( PlayerPrefs.GetInt("Ctrl" ,2)== 2 )
		{
			SetCtrl3();
		}
			
	}

	void OnCover()
	{
		ChangeScene.StartChange("Cover",1);
		
	}


	void SetCtrl1()
	{
		PlayerPrefs.SetInt("Ctrl",1);
		ctrl1.SetSprite("settingbg2");
		ctrl2.SetSprite("settingbg1");
		ctrl3.SetSprite("settingbg1");	
		FreshControlType();
	}

	void SetCtrl2()
	{
		PlayerPrefs.SetInt("Ctrl",0);
		ctrl1.SetSprite("settingbg1");
		ctrl2.SetSprite("settingbg2");
		ctrl3.SetSprite("settingbg1");
		FreshControlType();	
	}

	void SetCtrl3()
	{
		PlayerPrefs.SetInt("Ctrl",2);
		ctrl1.SetSprite("settingbg1");
		ctrl2.SetSprite("settingbg1");
		ctrl3.SetSprite("settingbg2");
		FreshControlType();	
	}

	public void FreshControlType()
	{
		if( GameRunCtrl.GetSingle() != null )
		{
			GameRunCtrl.GetSingle().FreshControlType();
		}
	}

}
