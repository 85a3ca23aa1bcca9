/*
 * Shows a target photo and reward amount. The panel tween is hidden and then shown so it plays
 * again, and then the sprite and text are set.
 */
using UnityEngine;


public class TargetPaper : MonoBehaviour
{

	public tk2dSprite photo;
	public tk2dTextMesh money;
	// Use this for initialization
	void Start ()
	{
	
	}


	public void ResetPhoto( string photoname , int earnmoney )
	{
		UITweenCtrl.SingTon().SetHide("TargetPaper");
		UITweenCtrl.SingTon().Show("TargetPaper");

		photo.SetSprite(photoname);
		money.text = "" + earnmoney;
		money.Commit();
	}

}
