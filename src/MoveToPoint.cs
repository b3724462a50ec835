using UnityEngine;

/// <summary>
/// Runs the object straight toward target1 at speed units per second, replaying the running clip
/// every frame.
/// </summary>
public class MoveToPoint : MonoBehaviour {
	
	public Transform target1;
	public float speed=10f;
	public Transform myTransform; 								// this transform
	public float rotationSpeed=3;
	
	// Use this for initialization
	public virtual void Start () {
		myTransform = transform; 	
		run ();
	}
	// Update is called once per frame
	public virtual void Update () {
		
		
		//multiply speed with time for frame independant execution
		float step = speed * Time.deltaTime;
		animation.Play("Running");
		
		// MoveTowards never passes the target, so the object stops on it.
		transform.position = Vector3.MoveTowards(transform.position, target1.position, step);
    }
	
	
	public virtual void run()
	{
	}
}
