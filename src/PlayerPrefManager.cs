using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Editor menu entry that deletes every PlayerPrefs key, including "Ctrl" and "VIP2".
	/// </summary>
	[ContextMenu("ClearPlayerPref")]
	public void ClearPlayerPref()
	{
		ClearAllPlayerPref();
	}

	public static void ClearAllPlayerPref()
	{
		PlayerPrefs.DeleteAll();
	}
}
