using UnityEngine;

public class PlayMusic : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
}
