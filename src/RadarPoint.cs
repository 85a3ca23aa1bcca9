using UnityEngine;

/// <summary>
/// Mini map marker of another car; held at the map's edge with the outside sprite when out of
/// range.
/// </summary>
public class RadarPoint {

	public Transform target;
	public tk2dSprite raderPointSprite;
	public Transform radarPoint;
	public string nomralSpriteName;
	public string ousideSpriteName;

	public void UpdateMapPosition(Transform mapParent, Transform mapcenter, float mapscale, float mapRange)
	{
		Vector3 offset = target.position - mapcenter.position;
		radarPoint.localPosition = new Vector3(offset.x / mapscale, offset.z / mapscale, -0.1f);
		// Measured in mapParent space, where the police car sits at the centre.
		Vector3 local = mapParent.InverseTransformPoint(radarPoint.position);
		Vector3 flat = new Vector3(local.x, local.y, 0);
		if (flat.magnitude > mapRange)
		{
			flat = flat.normalized * mapRange;
			radarPoint.position = mapParent.TransformPoint(new Vector3(flat.x, flat.y, local.z));
			raderPointSprite.SetSprite(ousideSpriteName);
		}
		else
		{
			raderPointSprite.SetSprite(nomralSpriteName);
		}
	}
}
