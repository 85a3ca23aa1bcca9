using UnityEngine;
using GameDataEditor;
/// <summary>
/// Shows how many of each item is owned.
/// </summary>
public class ItemsInfo : MonoBehaviour {
	public EasyFontTextMesh boost;
	public EasyFontTextMesh oil;
	public EasyFontTextMesh emp;
	// Use this for initialization
	void Start () {
	
	}

	void OnShop () {
		// Makes the shop open on its items page.
		Shop.showItemFirst = true;
		ChangeScene.StartChange("Shop",1);
	}

	// Update is called once per frame
	void Update () {
		// Counts are read from the user data every frame, so they stay current after a purchase.
		GDEUserDataData userData = Main.Sington().GetUserData();
		boost.Text = "" + userData.boost;
		oil.Text = "" + userData.oil;
		emp.Text = "" + userData.EMP;
	}
}
