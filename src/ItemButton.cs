/*
 * Shows an item's cooldown and count: after use, a 57-unit square mask covers the button and
 * tweens back to zero height over cdTime. SetNumber keeps the count label and usability in sync.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class ItemButton : MonoBehaviour {
		
	public tk2dTiledSprite mask;
	public EasyFontTextMesh numbertext;
	private int numberCount = 0;

	public float cdTime = 5;
	public bool isCanUse = true;
	

	// Use this for initialization
	void Start () 
	{
		mask.dimensions = new Vector2(57, 0);
		isCanUse = true;
	}

	public void UseItem()
	{
		mask.dimensions = new Vector2(57, 57);
		Invoke("CDOver",cdTime);
		isCanUse = false;
		HOTween.To(mask,cdTime,new TweenParms().Prop("dimensions",new Vector2(57,0)).Ease(EaseType.Linear));
	}

	void CDOver()
	{
		isCanUse = true;
		// Reapplying the stored count keeps the button locked if the last item was used up.
		SetNumber(this.numberCount);
	}

	public void SetNumber(int number)
	{
		numbertext.Text = "x"+number;
		if(number <=0 )
		{
			isCanUse = false;
			HOTween.Kill(mask);
			mask.dimensions = new Vector2(57, 57);
		}

		if(number > 0 && numberCount == 0)
		{
			isCanUse = true;
			mask.dimensions = new Vector2(57, 0);
		}
		numberCount = number;
	}
}
