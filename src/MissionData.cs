using UnityEngine;

/// <summary>
/// One suspect of a mission: spawn point, car prefab, hp and top speed, and the card shown in the
/// intro.
/// </summary>
[System.Serializable]
public class MissionData {
	public int positionID;
	public GameObject addcar;
	public float hp = 100;
	public float MaxSpeed = 100;
	public CriminalCar car;
	public string photoname;
	public string name;
	public string crime;

	public string RetrunInfo()
	{
		return "NAME: " + name + "\nCRIME: " + crime;
	}
}
