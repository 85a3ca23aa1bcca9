/*
 * A prop sleeps until struck; any collision makes it non-kinematic, and the first hit by a
 * rigidbody schedules its destruction ten seconds later.
 */
using UnityEngine;

public class ItemBody : MonoBehaviour {

	public bool ishit = false;

	// Use this for initialization
	void Start () {
		rigidbody.Sleep();
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.rigidbody != null)
		{
			if(!ishit)
			{
				ishit = true;
				Invoke("DestroyBody",10);
			}
		}
		if(rigidbody.isKinematic)
		{
			rigidbody.isKinematic = false;
		}
	}

	void DestroyBody()
	{
		Destroy(this.gameObject);
	}
}
