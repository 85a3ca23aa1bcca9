/*
 * Reveals the win results in a timed chain started by ShowInfo: info1 after 0.5 seconds, info2 and
 * info3 each 0.8 seconds later, then Hit after one more second. info1 and info2 type a result
 * line, and each of the three steps lights its star when iss holds 1 for it.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class WinMenu : MonoBehaviour {
	public EasyFontTextMesh[] levelinfotxt;
	public EasyFontTextMesh rewardtxt;
	public string info = "T";
	public tk2dSprite[] stars;
	public int[] iss;
	public Transform hit;
	int stati = 1;
	public Transform starBonusParent;
	public float starsRewardValue = 0f;
	public EasyFontTextMesh starGradeCounttxt;
	public EasyFontTextMesh starGradeRatiotxt;
	public EasyFontTextMesh starGradeTotalBonustxt;
	public int oldStarsGrade;
	public int newStarsGrade;
	public int rewardvalue;
	public int starRward = 15000;

	void Start () {
	   
	}

	public void ShowInfo () {
		Invoke("info1", 0.5f);
	}

	void info1 () {
		Main.Sington().Play2DSound("wintext");
		// The spaces pad the label; tweening Text reveals the string over 0.5 seconds.
		info = "ACCIDENT:            " + GameRunCtrl.GetSingle().hircarTims + "/"   + GameRunCtrl.GetSingle().mission.bestAccidant;
		HOTween.To(levelinfotxt[1],0.5f,new TweenParms().Prop("Text",info).Ease(EaseType.Linear));
		if (iss[0] == 1) {
			// stati counts stars lit so far, so earning stars 1 and 3 plays start1 then start2.
			Main.Sington().Play2DSound("start" + stati);
			stati++;
			stars[0].color = Color.white;
			HOTween.To(stars[0],0.1f,new TweenParms().Prop("scale",new Vector3(1,1,1)).Loops(2,LoopType.YoyoInverse));
		}
		Invoke("info2", 0.8f);
	}
	
	void info2 () {
		Main.Sington().Play2DSound("wintext");
		// Both values print with two decimals, e.g. 3.5 becomes 3.50.
		info = "DAMAGE:               " + GameRunCtrl.GetSingle().policeCar.GetHurt().ToString("0.00") + "/"  + GameRunCtrl.GetSingle().mission.bestHp.ToString("0.00");
		HOTween.To(levelinfotxt[2],0.5f,new TweenParms().Prop("Text",info).Ease(EaseType.Linear));
		if (iss[1] == 1) {
			Main.Sington().Play2DSound("start" + stati);
			stati++;
			stars[1].color = Color.white;
			HOTween.To(stars[1],0.1f,new TweenParms().Prop("scale",new Vector3(1,1,1)).Loops(2,LoopType.YoyoInverse));
		}
		Invoke("info3", 0.8f);
	}
	
	void info3 () {
		if (iss[2] == 1) {
			Main.Sington().Play2DSound("start" + stati);
			HOTween.To(stars[2],0.1f,new TweenParms().Prop("scale",new Vector3(1,1,1)).Loops(2,LoopType.YoyoInverse));
			stars[2].color = Color.white;
		}
		Invoke("Hit", 1f);
	}

	void Hit () {
		// The hit mark starts eight times larger and shrinks to normal in 0.1 seconds.
		hit.localScale = new Vector3(8, 8, 8);
		HOTween.To(hit,0.1f,new TweenParms().Prop("localScale",Vector3.one));
		// Reward panels pop in from zero scale only when there is a reward to show.
		if (rewardvalue > 0) {
			rewardtxt.transform.parent.localScale = new Vector3(0, 0, 1);
			HOTween.To(rewardtxt.transform.parent,0.5f,new TweenParms().Prop("localScale",Vector3.one));
		}
		if(starsRewardValue>0){
			starBonusParent.localScale = new Vector3(0, 0, 1);
			HOTween.To(starBonusParent,0.5f,new TweenParms().Prop("localScale",Vector3.one));
		}
	}
}
