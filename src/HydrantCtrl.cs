/*
 * On its first collision a kinematic hydrant becomes a physics body, launched upward and spinning,
 * while its particle system is reparented and played; both are destroyed ten seconds later.
 */
using UnityEngine;

public class HydrantCtrl : MonoBehaviour {

	public ParticleSystem par;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(rigidbody.isKinematic)
		{
			rigidbody.isKinematic = false;
			rigidbody.velocity = new Vector3(0,15,0);
			rigidbody.angularVelocity = new Vector3(50,50,50);
			par.transform.parent = this.transform.parent;
			par.Play();
			Invoke("DestroyBody",10);
		}
	}
	
	void DestroyBody()
	{
		Destroy(par.gameObject);
		Destroy(this.gameObject);
	}
}
