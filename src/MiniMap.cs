/*
 * Drives a rotating minimap centered on the police car. The car's offset from MapCenter, divided
 * by mapscale, places the player marker. The map shifts by the opposite amount so the marker stays
 * centered, and the parent turns with the car's heading. AddOtherPlayer and RemovePlay manage
 * radar sprites for other transforms, which are updated each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMap : MonoBehaviour {
	
	public Transform mapcenter;
	
	public Transform policeCar;
	
	public Transform player;

	public Transform map;

	public Transform mapParent;

	public float mapscale = 1.0f;

	public float mapRange = 0.62f;

	public GameObject othersptite;

	public List<RadarPoint> otherPlayers = new List<RadarPoint>();

	bool isCanUse = false;

	Vector3 savePostion;
	Vector3 makePositon;

	// Use this for initialization
	void Start () 
	{
		mapcenter = GameObject.Find("MapCenter").transform;
		if(mapcenter)
		{
			isCanUse = true;
		}
	}

	public void AddOtherPlayer(Transform otherTarget)
	{
		RadarPoint rp = new RadarPoint();
		rp.target = otherTarget;
		tk2dSprite ts = ((GameObject)Object.Instantiate(othersptite)).GetComponent<tk2dSprite>();
		rp.raderPointSprite = ts;
		rp.radarPoint = ts.transform;
		ts.transform.parent = map;
		rp.nomralSpriteName = "mapplayer";
		rp.ousideSpriteName = "mapplayerpoint";
		ts.transform.localScale = Vector3.one;
		otherPlayers.Add(rp);
	}

	public void RemovePlay(Transform otherTarget)
	{
		for (int i =0; i < otherPlayers.Count; i++ )
		{
			if(otherPlayers[i].target == otherTarget)
			{
				GameObject.Destroy(otherPlayers[i].raderPointSprite.gameObject);
				otherPlayers.Remove(otherPlayers[i]);
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isCanUse)
		{
			savePostion = policeCar.position - mapcenter.position;
			savePostion.x = savePostion.x / mapscale;
			// World x/z become map x/y; with mapscale 10, an offset of (50, 0, 20) maps to (5, 2).
			savePostion.y = savePostion.z / mapscale;
			makePositon = savePostion;
			makePositon.z = -0.1f;
			player.localPosition = makePositon;
			player.localEulerAngles = new Vector3(0,0,-policeCar.rotation.eulerAngles.y);
			
			map.transform.localPosition = new Vector3(-player.localPosition.x,-player.localPosition.y,map.localPosition.z);
			
			// A lerp factor of Time.deltaTime eases the rotation toward the heading instead of
			// snapping.
			mapParent.transform.rotation = Quaternion.Lerp(mapParent.transform.rotation,Quaternion.Euler(0,0, policeCar.rotation.eulerAngles.y),1 * Time.deltaTime);
			
			for (int i=0;i< otherPlayers.Count; i++)
			{
				otherPlayers[i].UpdateMapPosition(mapParent,mapcenter,mapscale,mapRange);
			}
		}
	}
}
