/*
 * Pushes itself forward with bulletspeed force every frame, so it keeps accelerating.
 */
using UnityEngine;

public class CannonBullet : MonoBehaviour {
	
	public int bulletspeed;
	public Transform bullet;
	
	
	public virtual void Update()
	{
		rigidbody.AddForce(	transform.TransformDirection(new Vector3 (0, 0, bulletspeed)));
    }
}
